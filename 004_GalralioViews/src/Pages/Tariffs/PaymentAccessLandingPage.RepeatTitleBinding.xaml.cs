/*
 * Loads the page's XAML, then binds Page's title to the view model's Title; the attribute pairs
 * this page with that view model type.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs;

[PagePresentation(typeof(PaymentAccessLandingPageViewModel))]
public partial class PaymentAccessLandingPage: TransparentToolbarContentPage<PaymentAccessLandingPageViewModel>
{
    public PaymentAccessLandingPage()
    {
        InitializeComponent();
        // The path resolves against the BindingContext, so Title changes raise updates.
        Page.SetBinding(TitleProperty, nameof(PaymentAccessLandingPageViewModel.Title));
    }
}
