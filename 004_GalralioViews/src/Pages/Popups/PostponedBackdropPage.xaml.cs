/*
 * Code-behind for an overlay popup page, tied to PostponedBackdropPageViewModel by its attribute,
 * with its XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(PostponedBackdropPageViewModel))]
    public partial class PostponedBackdropPage : OverlayView<PostponedBackdropPageViewModel>
    {
        public PostponedBackdropPage()
        {
            // Builds the XAML-declared elements; named element fields stay null until this runs.
            InitializeComponent();
        }
    }
}
