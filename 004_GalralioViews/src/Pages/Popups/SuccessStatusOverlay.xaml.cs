/*
 * Code-behind for a XAML overlay page, linked by its attribute to SuccessStatusOverlayVM, whose
 * constructor builds the page from markup.
 */
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Controls.UiKit.Buttons;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Popups
{
    [PagePresentation(typeof(SuccessStatusOverlayVM))]
    public partial class SuccessStatusOverlay
    {
        public SuccessStatusOverlay()
        {
            // Loads the paired XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
