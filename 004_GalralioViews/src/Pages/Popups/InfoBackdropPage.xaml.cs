/*
 * Popup page code-behind that derives from OverlayView typed to InfoBackdropPageViewModel and only
 * builds its XAML-declared content.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Converters;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Popups
{
    [PagePresentation(typeof(InfoBackdropPageViewModel))]
    public partial class InfoBackdropPage : OverlayView<InfoBackdropPageViewModel>
    {
        public InfoBackdropPage()
        {
            // Loads the matching XAML; without it the page has no content.
            InitializeComponent();
        }
    }
}
