/*
 * Code-behind for an overlay page typed to PromoCodeFoundViewModel and marked with
 * PagePresentation; its constructor only loads the XAML-declared content.
 */
using Galralio.Core.ViewModels.Settings;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Settings;

[PagePresentation(typeof(PromoCodeFoundViewModel))]
public partial class PromoCodeFoundPage : OverlayView<PromoCodeFoundViewModel>
{
    public PromoCodeFoundPage()
    {
        InitializeComponent();
    }
}
