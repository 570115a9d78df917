/*
 * Immutable result reporting whether an edited search was updated and whether it was deleted; the
 * two flags are independent.
 */
namespace Galralio.Core.Navigation.Results
{
    public class EditSearchNavigationResult : INavigationResult
    {
        public EditSearchNavigationResult(bool isUpdated, bool isDeleted)
        {
            IsUpdated = isUpdated;
            IsDeleted = isDeleted;
        }

        public bool IsUpdated { get; }

        public bool IsDeleted { get; }
    }
}
