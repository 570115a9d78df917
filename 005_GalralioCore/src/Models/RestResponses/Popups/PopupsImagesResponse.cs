/*
 * One page of a popup with its image URL, title, description lines, Lotty value, button settings,
 * color strings for the background, title, description and progress, and extra content items.
 */
using Galralio.Core.Models.RestResponses.InAppCommunication;

namespace Galralio.Core.Models.RestResponses.Popups
{
    public class PopupsImagesResponse
    {
        public int? Id { get; set; }

        public int? Priority { get; set; }

        public string Url { get; set; }

        public string Title { get; set; }

        public string Lotty { get; set; }

        public int? DesignPattern { get; set; }

        /// <summary>
        /// Description is an array of separate lines, not one string.
        /// </summary>
        public string[] Description { get; set; }

        public string ButtonLink { get; set; }

        /// <summary>
        /// ButtonType, ButtonAction, DesignPattern and StatusBarStyle are raw int codes, not enums.
        /// </summary>
        public int? ButtonType { get; set; }

        public int? ButtonAction { get; set; }

        public string ButtonText { get; set; }

        public string ButtonColor { get; set; }

        public string ButtonColorText { get; set; }

        public string BackgroundColor { get; set; }

        public string TitleColor { get; set; }

        public string DescriptionColor { get; set; }

        public int? StatusBarStyle { get; set; }

        public string ProgressColor { get; set; }

        public string ProgressViewedColor { get; set; }

        public PopupContentDto[] ContentItems { get; set; }
    }
}
