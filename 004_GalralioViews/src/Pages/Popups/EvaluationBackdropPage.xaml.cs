/*
 * Overlay page linked to its view model type by the presentation attribute; the constructor loads
 * its XAML layout.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Popups
{
    [PagePresentation(typeof(EvaluationBackdropPageViewModel))]
    public partial class EvaluationBackdropPage : OverlayView<EvaluationBackdropPageViewModel>
    {
        public EvaluationBackdropPage()
        {
            // Builds the controls declared in the paired XAML, so it must run before any named
            // element is used.
            InitializeComponent();
        }
    }
}
