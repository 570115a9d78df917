/*
 * Popup page with compiled XAML; its attribute and generic base name the same view model type, and
 * its code only builds the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Galralio.Core.Navigation.Attributes.PagePresentation(typeof(TitleMessageTwoButtonsBackdropPageViewModel))]
    public partial class TitleMessageTwoButtonsBackdropPage : OverlayView<TitleMessageTwoButtonsBackdropPageViewModel>
    {
        public TitleMessageTwoButtonsBackdropPage()
        {
            // Builds the controls defined in the XAML.
            InitializeComponent();
        }
    }
}
