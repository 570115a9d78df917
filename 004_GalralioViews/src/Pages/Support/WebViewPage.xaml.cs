/*
 * Shows a page whose view model is WebViewPageVm; it passes the appearing event to its WebView and
 * lets that control handle the back button first.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Support;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Support;

[XamlCompilation(XamlCompilationOptions.Compile)]
[PagePresentation(typeof(WebViewPageVm))]
public partial class WebViewPage : ToolbarContentPage<WebViewPageVm>
{
    public WebViewPage() : base(false)
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        WebView.OnAppearing();
        base.OnAppearing();
    }

    protected override bool OnBackButtonPressed()
    {
        // Short-circuits: when TryGoBack returns true, the base handler is skipped and the page
        // stays open.
        return WebView.TryGoBack() || base.OnBackButtonPressed();
    }
}
