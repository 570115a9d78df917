/*
 * Page tied to AutotekaCheckReadyPageViewModel by the PagePresentation attribute; each time it
 * appears, it passes that event to its WebView before the base page handles it.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;

using Xamarin.Forms;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(AutotekaCheckReadyPageViewModel))]
    public partial class AutotekaCheckReadyPage
    {
        public AutotekaCheckReadyPage() : base(false) => InitializeComponent();

        protected override void OnAppearing()
        {
            WebView.OnAppearing();

            base.OnAppearing();
        }
    }
}
