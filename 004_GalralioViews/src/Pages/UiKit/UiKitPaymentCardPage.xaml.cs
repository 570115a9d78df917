/*
 * Code-behind for a Xamarin.Forms page that the PagePresentation attribute pairs with
 * UiKitPaymentCardViewModel, built from XAML compiled at build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(UiKitPaymentCardViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UiKitPaymentCardPage : ToolbarContentPage<UiKitPaymentCardViewModel>
    {
        public UiKitPaymentCardPage() : base(false)
        {
            // Builds the controls declared in the page's XAML, so they exist only after this call.
            InitializeComponent();
        }
    }
}
