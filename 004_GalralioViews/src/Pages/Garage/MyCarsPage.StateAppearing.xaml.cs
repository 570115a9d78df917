/*
 * Sets the garage page's layout from its view model's state each time the page appears. The
 * constructor loads the XAML, subscribes an Appearing handler, then sets options on named XAML
 * elements. Because State is read on every appearance, a change made while the page is hidden
 * takes effect when it next shows.
 */
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage;
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage
{
    [PagePresentation(typeof(MyCarsPageViewModel), "garage")]
    public partial class MyCarsPage : ToolbarContentPage<MyCarsPageViewModel>
    {
        public MyCarsPage()
        {
            InitializeComponent();

            // A null view model or a state not listed leaves the button row and the navigation bar
            // as they were.
            Appearing += (_, _) =>
            {
                switch (this.ViewModel?.State)
                {
                    case GarageCarState.MyAuto:
                        BottomButtonsRow.Height = 0;
                        // Either bottom-sheet variant that is already set is kept, so only other
                        // styles fall back to BottomSheetDialog.
                        if (
                            NavigationBarStyle != NavigationBarStyleType.WithBottomSheetDialogUpAndBack &&
                            NavigationBarStyle != NavigationBarStyleType.WithBottomSheetDialogFull)
                        {
                            NavigationBarStyle = NavigationBarStyleType.BottomSheetDialog;
                        }

                        break;
                    case GarageCarState.AutoDelivery:
                        BottomButtonsRow.Height = 0;
                        if (NavigationBarStyle != NavigationBarStyleType.None)
                        {
                            NavigationBarStyle = NavigationBarStyleType.None;
                        }

                        break;
                    case GarageCarState.SellingCar:
                        // A one-star height gives the button row the grid's remaining space, while
                        // the other two states collapse it to zero.
                        BottomButtonsRow.Height = new GridLength(1, GridUnitType.Star);
                        if (NavigationBarStyle != NavigationBarStyleType.Default)
                        {
                            NavigationBarStyle = NavigationBarStyleType.Default;
                        }

                        break;
                }
            };

            MyAutoOnboardingScreen.On<Android>().DisableScrollWhenAnimation = false;
            SellingCarPageElementsGroup.TopElementsOverlay = SellingCarPageTopElementsOverlay;
        }
    }
}
