/*
 * Code-behind for the page presented for CarSoldPageViewModel; focus handlers hide StackLayout and
 * then show it again.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.Popups;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage.Popups;

[PagePresentation(typeof(CarSoldPageViewModel))]
public partial class CarSoldPage
{
    public CarSoldPage()
    {
        InitializeComponent();
    }

    private void OnFocused(object sender, FocusEventArgs e)
    {
        StackLayout.IsVisible = false;
        // The layout is already hidden, so this zeroes opacity and the fade to 1 on unfocus starts
        // from fully transparent.
        StackLayout.FadeTo(0);
    }

    private void OnUnfocused(object sender, FocusEventArgs e)
    {
        StackLayout.IsVisible = true;
        OnApplyKeyboard(0);
        StackLayout.FadeTo(1);
    }
}
