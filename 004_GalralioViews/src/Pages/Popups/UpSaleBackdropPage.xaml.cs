/*
 * Code-behind for an overlay popup page, tied to UpSaleBackdropPageViewModel by the
 * PagePresentation attribute.
 */
using Galralio.Core.ViewModels.Popups;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Popups
{
    [PagePresentation(typeof(UpSaleBackdropPageViewModel))]
    public partial class UpSaleBackdropPage : OverlayView<UpSaleBackdropPageViewModel>
    {
        public UpSaleBackdropPage()
        {
            // Loads the controls declared in the page's XAML; they cannot be used before this
            // runs.
            InitializeComponent();
        }
    }
}
