using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Converters;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageButtonBackdropPage : OverlayView<MessageButtonBackdropPageViewModel>
    {
    }
}
