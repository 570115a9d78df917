/*
 * A Xamarin.Forms page with build-time compiled XAML, marked by an attribute naming
 * UiKitHomePageTariffViewModel.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.UiKit;
using Galralio.Views.Controls;
using Galralio.Views.Controls.UiKit.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.UiKit
{
    [PagePresentation(typeof(UiKitHomePageTariffViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UiKitHomePageTariffPage
    {
        public UiKitHomePageTariffPage() : base(false)
        {
            // Builds the XAML-declared content; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
