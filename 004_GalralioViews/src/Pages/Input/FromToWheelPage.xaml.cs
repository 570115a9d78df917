/*
 * A Xamarin.Forms page for FromToWheelPageViewModel, built on OverlayView and declared in XAML
 * that is compiled at build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Input;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Controls;
using Galralio.Views.Controls.UiKit.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Input
{
    [PagePresentation(typeof(FromToWheelPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FromToWheelPage : OverlayView<FromToWheelPageViewModel>
    {
        public FromToWheelPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this has
            // run.
            InitializeComponent();
        }
    }
}
