/*
 * Overlay page declared by the PagePresentation attribute as the view for
 * PriceBackdropPageViewModel; its code only loads the XAML layout.
 */
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter.Popups;
using Galralio.Views.Base.Overlay;
using OverlayOptions = Galralio.Views.Base.Overlay.OverlayOptions;

namespace Galralio.Views.Pages.Search.Filter.Popups;

[PagePresentation(typeof(PriceBackdropPageViewModel))]
public partial class PriceBackdropPage : OverlayView<PriceBackdropPageViewModel>
{
    public PriceBackdropPage()
    {
        // Creates the XAML-declared controls, so it must run before any code reads named elements.
        InitializeComponent();
    }
}
