/*
 * Overlay shown for SelectPromoCodeViewModel that puts keyboard focus on the promo code entry the
 * first time it reaches the Opened state. A button handler clears the entry and focuses it again.
 */
using System;
using System.Reactive.Linq;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.Views.Base;
using Galralio.Views.Base.Overlay;
using Galralio.Views.Converters;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(SelectPromoCodeViewModel))]
    public partial class SelectPromocodeOverlay : OverlayView<SelectPromoCodeViewModel>
    {
        /// <summary>
        /// Set on the first Opened state and never reset here, so later openings leave focus alone.
        /// </summary>
        private bool _isFocused;

        public SelectPromocodeOverlay()
        {
            InitializeComponent();
        }

        public override void ChangeState(OverlayState newState)
        {
            base.ChangeState(newState);

            if (newState == OverlayState.Opened && !_isFocused)
            {
                _isFocused = true;
                PromoCodeEntry.Focus();
            }
        }

        /// <summary>
        /// Sets the text to null, then refocuses so the user can type a new code.
        /// </summary>
        private void ImageButton_OnClicked(object sender, EventArgs e)
        {
            PromoCodeEntry.Text = null;
            PromoCodeEntry.Focus();
        }
    }
}
