/*
 * Immutable navigation argument for a status overlay: a success flag, a title, an optional message
 * and a bonus flag.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class SuccessStatusOverlayNavParam : INavigationParameter
    {
        /// <summary>
        /// Only message and getDorviraBonuses have defaults, null and false. isSuccess and title
        /// must always be given.
        /// </summary>
        public SuccessStatusOverlayNavParam(bool isSuccess, string title, string? message = null, bool getDorviraBonuses = false)
        {
            IsSuccess = isSuccess;
            Title = title;
            Message = message;
            GetDorviraBonuses = getDorviraBonuses;
        }

        public bool IsSuccess { get; }
        public string Title { get; }
        public string? Message { get; }
        public bool GetDorviraBonuses { get; }
    }
}
