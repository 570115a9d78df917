/*
 * Code-behind for an overlay popup page typed to SelectDateBackdropPageViewModel, which is also
 * passed to its presentation attribute; the XAML is compiled at build time.
 */
using SelectDateBackdropPageViewModel = Galralio.Core.ViewModels.Popups.SelectDateBackdropPageViewModel;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Popups;

[PagePresentation(typeof(SelectDateBackdropPageViewModel))]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SelectDateBackdropPage : OverlayView<SelectDateBackdropPageViewModel>
{
    public SelectDateBackdropPage()
	{
		// Builds the XAML-defined elements; named elements stay null until this runs.
		InitializeComponent ();
    }
}
