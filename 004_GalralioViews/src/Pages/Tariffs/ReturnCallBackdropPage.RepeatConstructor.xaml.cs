/*
 * Overlay view for the return-call backdrop, typed to ReturnCallBackdropPageViewModel, whose
 * layout is declared in compiled XAML and built by the constructor.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Controls.UiKit.Buttons;
using Galralio.Views.Controls.UiKit.Labels;
using Galralio.Core.Enums;
using Xamarin.Forms.Internals;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(ReturnCallBackdropPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReturnCallBackdropPage : OverlayView<ReturnCallBackdropPageViewModel>
    {
        public ReturnCallBackdropPage()
        {
            // Builds the XAML-declared elements; any named element from the XAML stays null until
            // this call, so other code in the constructor that uses them must come after it.
            InitializeComponent();
        }
    }
}
