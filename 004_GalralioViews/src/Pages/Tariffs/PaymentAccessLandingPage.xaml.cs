/*
 * Shows the paid-access landing page, with its title bound to the view model's Title and a button
 * that starts 300 units below its layout position. The constructor subscribes to the scroll view's
 * Scrolled event, so the button slides back into place once the page is scrolled past 700 units
 * and drops again otherwise.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    /// <summary>
    /// Страница с описанием платного доступа
    /// </summary>
    [PagePresentation(typeof(PaymentAccessLandingPageViewModel))]
    public partial class PaymentAccessLandingPage : TransparentToolbarContentPage<PaymentAccessLandingPageViewModel>
    {

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public PaymentAccessLandingPage()
        {
            InitializeComponent();
            Page.SetBinding(TitleProperty, nameof(PaymentAccessLandingPageViewModel.Title));
            SelectSingleTariffGroupWhenActivated();

            Button.IsVisible = false;
            // TranslateTo is not awaited, so the button becomes visible again straight away while
            // this 200 ms slide runs.
            Button.TranslateTo(0, 300, 200, Easing.SpringOut);
            Button.IsVisible = true;

            ScrollView.Scrolled += ScrollViewOnScrolled;
        }

        private void ScrollViewOnScrolled(object sender, ScrolledEventArgs e)
        {
            var scrollView = sender as ScrollView;
            if (scrollView is null)
                return;

            // Each Scrolled event starts a new animation. For example, a ScrollY of 701 brings the
            // button back to offset 0, while 700 or less sends it down again.
            if (scrollView.ScrollY > 700)
            {
                Button.TranslateTo(0, 0, 200, Easing.SpringOut);
            }
            else
            {
                Button.TranslateTo(0, 300, 200, Easing.Linear);
            }
        }
    }
}
