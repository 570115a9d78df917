/*
 * Code-behind for a popup page with compiled XAML, typed to its popup view model through the
 * generic overlay base.
 */
using Galralio.Core.ViewModels.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageButtonBackdropPage : Base.Overlay.OverlayView<MessageButtonBackdropPageViewModel>
    {
        public MessageButtonBackdropPage()
        {
            // Builds the page's elements from the XAML markup, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
