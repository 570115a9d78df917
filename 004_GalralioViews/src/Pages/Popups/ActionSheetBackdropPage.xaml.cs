/*
 * Code-behind for an overlay page typed to ActionSheetBackdropPageViewModel and tagged with that
 * view model through PagePresentation; the constructor only loads its XAML.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Popups
{
    [PagePresentation(typeof(ActionSheetBackdropPageViewModel))]
    public partial class ActionSheetBackdropPage : OverlayView<ActionSheetBackdropPageViewModel>
    {
        public ActionSheetBackdropPage()
        {
            // Builds the XAML-defined content; without this call the page has no visual tree.
            InitializeComponent();
        }
    }
}
