/*
 * Code-behind for a search page: tapping the search label switches the view model into search
 * mode, then focuses the search entry after a short pause.
 */
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(SelectModelAndGenerationPageViewModel))]
    public partial class SelectModelAndGenerationPage
        : ToolbarContentPage<SelectModelAndGenerationPageViewModel>
    {
        public SelectModelAndGenerationPage()
            : base(false)
        {
            InitializeComponent();
        }

        private void OnSearchLabelTapper(object sender, System.EventArgs e)
        {
            // The tap handler does not await the task, so it returns at once while the mode switch
            // and focus run afterwards.
            SetSearchModeAsync().FireAndForget();
        }

        private async Task SetSearchModeAsync()
        {
            // With no view model yet, neither search mode nor focus is applied.
            if (ViewModel is null)
            {
                return;
            }

            ViewModel.IsSearchMode = true;

            // Focus is requested only after this 250 ms pause, giving the view that long to react
            // to IsSearchMode.
            await Task.Delay(250);

            SearchEntry.Focus();
        }
    }
}
