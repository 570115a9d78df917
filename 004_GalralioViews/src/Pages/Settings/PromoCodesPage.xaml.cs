/*
 * Xamarin.Forms page for PromoCodesPageViewModel, registered by attribute under the "/promocodes"
 * route, that builds its controls from XAML when constructed.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Settings;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Settings
{
    [PagePresentation(typeof(PromoCodesPageViewModel), "/promocodes", "promocodes")]
    public partial class PromoCodesPage : ToolbarContentPage<PromoCodesPageViewModel>
    {
        public PromoCodesPage() : base(false)
        {
            // Loads the page's XAML markup, so named controls exist only after this call.
            InitializeComponent();
        }
    }
}
