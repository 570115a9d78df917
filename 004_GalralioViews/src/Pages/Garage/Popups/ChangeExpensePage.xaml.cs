/*
 * Presents an overlay popup bound to its view model; the first time the overlay enters the
 * StartHide state, keyboard focus moves to the entry field, and every other state change only runs
 * the base handling.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.Popups;
using Galralio.Core.Views.Base;
using Galralio.Views.Base.Overlay;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage.Popups
{
    [PagePresentation(typeof(ChangeExpensePageViewModel))]
    public partial class ChangeExpensePage : OverlayView<ChangeExpensePageViewModel>
    {
        private bool _isFirstTime = true;

        public ChangeExpensePage()
        {
            InitializeComponent();
        }

        public override void ChangeState(OverlayState newState)
        {
            base.ChangeState(newState);

            if (!_isFirstTime || newState != OverlayState.StartHide)
            {
                return;
            }

            // Clearing the flag means later StartHide transitions return early without refocusing.
            _isFirstTime = false;
            EntryField.Focus();
        }
    }
}
