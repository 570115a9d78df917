/*
 * Represents an action row under a car search result, holding the action type, its label and an
 * optional automation id.
 */
using Galralio.Core.Enums;
using Galralio.Core.ViewModels.Base.Items;

namespace Galralio.Core.ViewModels.Search.Items
{
    public class SearchResultCarActionsItemViewModel : BaseItemViewModel
    {
        /// <summary>
        /// Starts as an empty string, so the two-argument constructor leaves it non-null. The
        /// three-argument constructor stores whatever it is given.
        /// </summary>
        public string AutomationId { get; private set; } = string.Empty;

        public SearchResultCarActionsItemViewModel(SearchCarResultAction type, string text)
        {
            ItemType = type;
            Text = text;
        }

        public SearchResultCarActionsItemViewModel(SearchCarResultAction type, string text, string automationId)
        {
            ItemType = type;
            Text = text;
            AutomationId = automationId;
        }

        public string Text { get; private set; }
        
        public SearchCarResultAction ItemType { get; private set; }
    }
}
