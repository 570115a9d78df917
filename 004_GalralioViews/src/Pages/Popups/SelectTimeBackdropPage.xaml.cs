/*
 * Overlay page for SelectTimeBackdropPageViewModel, whose layout comes from XAML compiled at build
 * time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Popups;

[PagePresentation(typeof(SelectTimeBackdropPageViewModel))]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SelectTimeBackdropPage : OverlayView<SelectTimeBackdropPageViewModel>
{
    public SelectTimeBackdropPage()
    {
        // Builds the XAML-declared controls, so they exist before anything uses them.
        InitializeComponent();
    }
}
