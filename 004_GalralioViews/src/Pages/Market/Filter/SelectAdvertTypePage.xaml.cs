/*
 * Declares an overlay page tied to SelectAdvertTypePageViewModel by its PagePresentation
 * attribute, which passes an empty string array.
 */
namespace Galralio.Views.Pages.Market.Filter {
    using Galralio.Core.Navigation.Attributes;
    using Galralio.Core.ViewModels.Market.Filter;
    using Galralio.Views.Base.Overlay;

    [PagePresentation(typeof(SelectAdvertTypePageViewModel), new string[0])]
    public partial class SelectAdvertTypePage : OverlayView<SelectAdvertTypePageViewModel> {

        public SelectAdvertTypePage() {
            // Builds the controls declared in the page's XAML, so they exist before anything uses
            // them.
            InitializeComponent();
        }
    }
}
