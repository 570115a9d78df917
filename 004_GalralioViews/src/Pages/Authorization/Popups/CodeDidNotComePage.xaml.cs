/*
 * Code-behind for an overlay page typed to CodeDidNotComePageViewModel, with XAML compiled at
 * build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Authorization.Popups;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Authorization.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(CodeDidNotComePageViewModel))]
    public partial class CodeDidNotComePage : OverlayView<CodeDidNotComePageViewModel>
    {
        public CodeDidNotComePage()
        {
            // Builds the controls declared in this page's XAML; named elements stay null until it
            // runs.
            InitializeComponent();
        }
    }
}
