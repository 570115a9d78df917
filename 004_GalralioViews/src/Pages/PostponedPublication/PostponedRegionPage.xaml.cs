/*
 * Page for PostponedRegionPageViewModel; tapping the search label turns on the view model's search
 * mode and then focuses the search entry.
 */
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.PostponedPublication;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PostponedPublication {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(PostponedRegionPageViewModel))]
    public partial class PostponedRegionPage {
        public PostponedRegionPage() : base(false) {
            InitializeComponent();
        }

        private void OnSearchLabelTapper(object sender, System.EventArgs e) {
            // The task runs without being awaited, so the tap handler returns immediately.
            SetSearchModeAsync().FireAndForget();
        }

        private async System.Threading.Tasks.Task SetSearchModeAsync() {
            if (ViewModel is null)
                return;

            ViewModel.IsSearchMode = true;
            // Focus is requested only 250 ms after search mode is set.
            await System.Threading.Tasks.Task.Delay(250);
            SearchEntry.Focus();
        }
    }
}
