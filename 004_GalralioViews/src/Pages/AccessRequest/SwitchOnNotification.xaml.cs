/*
 * Code-behind for a Xamarin.Forms page tied to SwitchOnNotificationPageViewModel by its attribute
 * and generic base; its XAML is compiled at build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.AccessRequest;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.AccessRequest
{
    [PagePresentationAttribute(typeof(SwitchOnNotificationPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchOnNotification : TransparentToolbarContentPage<SwitchOnNotificationPageViewModel>
    {
        public SwitchOnNotification()
        {
            // Builds the page's XAML content; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
