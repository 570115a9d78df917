/*
 * Code-behind for a page that the PagePresentation attribute pairs with
 * LiteEcoOfferLandingsPageViewModel under the key "lite-eco-offer-landing"; each time it appears,
 * it notifies its WebView element before running the base page's appearing logic.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs.EcoOffer;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs.EcoOffer
{
    [PagePresentation(typeof(LiteEcoOfferLandingsPageViewModel), "lite-eco-offer-landing")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiteEcoOfferLandingsPage : ToolbarContentPage<LiteEcoOfferLandingsPageViewModel>
    {
        public LiteEcoOfferLandingsPage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The WebView is notified first, so its appearing handling runs before the base
            // class's OnAppearing.
            WebView.OnAppearing();
            
            base.OnAppearing();
        }
    }
}
