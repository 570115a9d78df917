/*
 * Overlay view whose attribute pairs it with ChecksHistoryFilterOverlayVm; its code-behind only
 * loads the XAML markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(ChecksHistoryFilterOverlayVm))]
    public partial class ChecksHistoryFilterOverlay : OverlayView<ChecksHistoryFilterOverlayVm>
    {
        public ChecksHistoryFilterOverlay()
        {
            // Builds the controls declared in the paired XAML; they do not exist until this call
            // runs.
            InitializeComponent();
        }
    }
}
