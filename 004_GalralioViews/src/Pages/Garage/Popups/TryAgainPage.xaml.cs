/*
 * Overlay page typed to TryAgainPageViewModel and tagged with PagePresentation for it; the
 * constructor only builds the XAML-declared layout.
 */
using Galralio.Core.ViewModels.Garage.Popups;
using Galralio.Views.Base.Overlay;
using Galralio.Core.Navigation.Attributes;

namespace Galralio.Views.Pages.Garage.Popups;

[PagePresentation(typeof(TryAgainPageViewModel))]
public partial class TryAgainPage : OverlayView<TryAgainPageViewModel>
{
    public TryAgainPage()
    {
        InitializeComponent();
    }
}
