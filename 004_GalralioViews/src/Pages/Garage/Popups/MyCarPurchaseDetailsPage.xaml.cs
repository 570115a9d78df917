/*
 * Overlay page for MyCarPurchaseDetailsViewModel whose focus handlers hide the StackLayout on
 * focus and show it again, faded in, on unfocus.
 */
using Galralio.Core.ViewModels.Garage.Popups;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base.Overlay;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using View = Xamarin.Forms.View;

namespace Galralio.Views.Pages.Garage.Popups;

[PagePresentation(typeof(MyCarPurchaseDetailsViewModel))]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MyCarPurchaseDetailsPage : OverlayView<MyCarPurchaseDetailsViewModel>
{
    public MyCarPurchaseDetailsPage()
    {
        InitializeComponent();
    }

    private void OnFocused(object sender, FocusEventArgs e)
    {
        StackLayout.IsVisible = false;
        StackLayout.FadeTo(0);
    }
    
    private void OnUnfocused(object sender, FocusEventArgs e)
    {
        // Visibility comes back before the fade so that the opacity animation to 1 can be seen.
        StackLayout.IsVisible = true;
        // Passes 0 to the base overlay's keyboard handling when focus leaves.
        OnApplyKeyboard(0);
        StackLayout.FadeTo(1);
    }
}
