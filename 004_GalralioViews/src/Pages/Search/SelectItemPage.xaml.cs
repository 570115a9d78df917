/*
 * Backs a Xamarin.Forms page for picking an item, with a search entry that opens on demand.
 * Tapping the search label turns on the view model's search mode and, after a short delay, focuses
 * the entry. While the entry has focus, its placeholder text is stashed and cleared, then put back
 * when focus leaves.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;

using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using Galralio.Views.Toolbar;

using ReactiveUI;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using local =Galralio.Core.ViewModels.Search.Filter;

namespace Galralio.Views.Pages.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(local.SelectItemPageViewModel))]
    public partial class SelectItemPage
    {
        #region Private properties

        /// <summary>
        /// Holds the entry's placeholder while the entry is focused; null or empty when nothing is
        /// stashed.
        /// </summary>
        private string SearchEntryPlaceholder { get; set; }

        #endregion

        #region Construction

        public SelectItemPage() : base(false)
        {
            InitializeComponent();
        }

        #endregion

        #region Private methods

        private void OnSearchLabelTapper(object sender, EventArgs e)
        {
            // The task is not awaited, so the tap handler returns before the mode switch and focus
            // finish.
            SetSearchModeAsync().FireAndForget();
        }
        private async Task SetSearchModeAsync()
        {
            // With no view model bound, the mode stays unchanged and the entry is not focused.
            if (ViewModel == null)
                return;

            ViewModel.IsSearchMode = true;

            await Task.Delay(250);

            SearchEntry.Focus();
        }

        private void SearchEntry_Focused(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                // The stashed text is what SearchEntry_Unfocused restores.
                SearchEntryPlaceholder = entry.Placeholder;
                entry.Placeholder = string.Empty;
            }
        }
        private void SearchEntry_Unfocused(object sender, FocusEventArgs e)
        {
            var tempSearchEntryPlaceholder = SearchEntryPlaceholder;
            // Restores only if the placeholder is still empty and something was stashed, so a
            // placeholder set during focus is kept. Clearing the stash first makes a second
            // unfocus without a new focus do nothing.
            if (sender is Entry entry && string.IsNullOrEmpty(entry.Placeholder) && !string.IsNullOrEmpty(tempSearchEntryPlaceholder))
            {
                SearchEntryPlaceholder = string.Empty;
                entry.Placeholder = tempSearchEntryPlaceholder;
            }
        }

        #endregion
    }
}
