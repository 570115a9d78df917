/*
 * Code-behind for an overlay page typed to TrialTariffBackdropPageViewModel; its constructor loads
 * the paired XAML markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Popups
{
    [PagePresentation(typeof(TrialTariffBackdropPageViewModel))]
    public partial class TrialTariffBackdropPage: OverlayView<TrialTariffBackdropPageViewModel>
    {
        public TrialTariffBackdropPage()
        {
            // Without this call, controls declared in the XAML are never created.
            InitializeComponent();
        }
    }
}
