/*
 * Code-behind for a XAML page, tied to the tariff card view model by its attribute and generic
 * base.
 */
using Galralio.Core.Navigation.Attributes;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(Core.ViewModels.UiKit.UiKitTariffCardViewModel))]
    public partial class UiKitTariffCardPage : Base.ToolbarContentPage<Core.ViewModels.UiKit.UiKitTariffCardViewModel>
    {
        public UiKitTariffCardPage() : base(false)
        {
            // Builds the controls declared in the XAML; without it the page shows nothing.
            InitializeComponent();
        }
    }
}
