/*
 * Lets the user switch the page's view model into search mode by tapping a label, logging a
 * clickstream event when the source page is known, then focusing the search entry.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SelectModelOrGenerationPageViewModel))]
    public partial class SelectModelOrGenerationPage
        : ToolbarContentPage<SelectModelOrGenerationPageViewModel>
    {
        public SelectModelOrGenerationPage() : base(false)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handlers return void, so the async work is started here without being awaited.
        /// </summary>
        private void OnSearchLabelTapper(object sender, EventArgs e)
        {
            SetSearchModeAsync()
                .FireAndForget(false);
        }

        private async Task SetSearchModeAsync()
        {
            // Nothing happens if no view model is bound, so neither the event nor the focus
            // occurs.
            if (ViewModel is null) return;

            ViewModel.IsSearchMode = true;

            var fromPage = ConstUtils.GetFromPage(ViewModel);
            // A null or empty source page skips the event but still focuses the entry.
            if (!string.IsNullOrEmpty(fromPage))
            {
                ClickstreamProvider.Instance
                    .Send(new Dorvira.Clickstream.Generated.Events.LorvitraFilterSearchV0(
                        fromPage));
            }

            // Focus is requested only after a 250 ms pause that follows setting search mode.
            await Task.Delay(250);
            SearchEntry.Focus();
        }
    }
}
