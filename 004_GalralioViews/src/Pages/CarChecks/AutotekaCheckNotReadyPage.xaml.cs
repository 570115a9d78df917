/*
 * Shows the inner not-ready view and runs its animation only while the page is on screen, starting
 * it when the page appears and stopping it when the page disappears.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Checks.Car;
using Xamarin.Forms;

namespace Galralio.Views.Pages.CarChecks;

[PagePresentation(typeof(AutotekaCheckNotReadyPageViewModel))]
public partial class AutotekaCheckNotReadyPage
{
    public AutotekaCheckNotReadyPage()
        : base(false)
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // The view is made visible before its animation starts; disappearing only stops the
        // animation and leaves the view visible.
        AutotekaNotReadyView.IsVisible = true;
        AutotekaNotReadyView.StartStopAnimation(true);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        AutotekaNotReadyView.StartStopAnimation(false);
    }
}
