/*
 * Code-behind for a XAML page on a transparent-toolbar base, marked by an attribute that
 * associates it with AutotekaWelcomePageViewModel.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(AutotekaWelcomePageViewModel))]
	public partial class AutotekaWelcomePage : TransparentToolbarContentPage<AutotekaWelcomePageViewModel>
	{
        public AutotekaWelcomePage()
		{
			// Builds the page from its XAML markup, so elements declared there exist only after
			// this call.
			InitializeComponent();
		}
    }
}
