/*
 * Popup overlay page bound to WebViewBackdropPageViewModel that tells its embedded web view it is
 * appearing whenever the overlay switches into a shown state.
 */
using Galralio.Core.ViewModels.Popups;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms.Xaml;
using Galralio.Core.Views.Base;

namespace Galralio.Views.Pages.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[PagePresentation(typeof(WebViewBackdropPageViewModel))]
	public partial class WebViewBackdropPage : OverlayView<WebViewBackdropPageViewModel>
	{
		public WebViewBackdropPage()
		{
			InitializeComponent();
		}

		public override void ChangeState(OverlayState newState)
		{
			base.ChangeState(newState);
			// Base state handling runs first, and the web view hears of appearing only for states
			// that OverlayEx.IsShown accepts.
			if (OverlayEx.IsShown(newState))
			{
                WebView.OnAppearing();
			}
		}
	}
}
