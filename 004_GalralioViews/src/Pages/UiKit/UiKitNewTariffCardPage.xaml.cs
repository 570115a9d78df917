/*
 * A XAML-compiled page tied to UiKitNewTariffCardViewModel by the PagePresentation attribute and
 * built on the generic toolbar page base.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.UiKit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(UiKitNewTariffCardViewModel))]
    public partial class UiKitNewTariffCardPage : ToolbarContentPage<UiKitNewTariffCardViewModel>
    {
        public UiKitNewTariffCardPage()
            : base(false)
        {
            // Builds the page's controls from its compiled XAML.
            InitializeComponent();
        }

    }
}
