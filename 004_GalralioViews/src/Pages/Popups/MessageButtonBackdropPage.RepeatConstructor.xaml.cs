/*
 * Supplies the constructor for a popup page shown as an overlay typed to
 * MessageButtonBackdropPageViewModel, with its XAML compiled at build time.
 */
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageButtonBackdropPage : OverlayView<MessageButtonBackdropPageViewModel>
    {
        public MessageButtonBackdropPage()
        {
            // Loads the page's XAML markup; elements named there stay null until this call has
            // run.
            InitializeComponent();
        }
    }
}
