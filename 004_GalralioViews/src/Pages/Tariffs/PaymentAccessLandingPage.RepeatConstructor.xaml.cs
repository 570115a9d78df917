/*
 * Declares a payment-access landing page tied to its view model type by attribute, built on a
 * transparent-toolbar base page.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Galralio.Core.Navigation.Attributes;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(PaymentAccessLandingPageViewModel))]
    public partial class PaymentAccessLandingPage : TransparentToolbarContentPage<PaymentAccessLandingPageViewModel>
    {
        /// <summary>
        /// The base constructor runs first; InitializeComponent then loads this page's XAML.
        /// </summary>
        public PaymentAccessLandingPage() : base() => InitializeComponent();
    }
}
