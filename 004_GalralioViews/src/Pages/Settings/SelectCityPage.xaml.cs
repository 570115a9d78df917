/*
 * Code-behind for a city selection overlay page: when the overlay reaches the Expanded state it
 * focuses SearchEntry, and the focus handlers switch the border color on Grid between the active
 * and default colors.
 */
using Galralio.Core.Common;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Views.Base;
using Galralio.Effects;
using Galralio.Core.ViewModels.Settings;
using Galralio.Views.Controls;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Settings
{
    [PagePresentation(typeof(SelectCityPageViewModel))]
    public partial class SelectCityPage
    {
        public SelectCityPage()
        {
            InitializeComponent();
        }

        public override void ChangeState(OverlayState newState)
        {
            base.ChangeState(newState);
            // Only Expanded triggers focus, so other states leave the current focus unchanged.
            if (newState == OverlayState.Expanded)
            {
                SearchEntry.Focus();
            }
        }

        private void OnFocused(object sender, FocusEventArgs e)
        {
            // Marks Grid as active while the control wired to this handler holds focus.
            BorderEffect.SetBorderColor(Grid, CoreColors.BorderActive);
        }

        private void OnUnfocused(object sender, FocusEventArgs e)
        {
            // Restores the default border once focus leaves.
            BorderEffect.SetBorderColor(Grid, CoreColors.BorderDefault);
        }
    }
}
