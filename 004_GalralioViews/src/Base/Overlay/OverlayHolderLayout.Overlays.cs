using System;
using Galralio.Common.Helpers;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Base.Overlay
{
    public partial class OverlayHolderLayout
    {
        /// <summary>
        /// Puts a new overlay on the stack: laid out just below the holder's bottom edge (a bottom
        /// sheet slides up from there) or centred, hidden until shown, with its pan layer over its
        /// top zones when its options ask for panning.
        /// </summary>
        private void AddOverlay(IBaseOverlay overlay)
        {
            var view = overlay.View;
            view.IsVisible = false;
            if (overlay.Options?.ShowAnimationType == ShowAnimationType.FromCenter)
            {
                view.Opacity = 0;
            }

            WireupOverlaySelfHide(overlay);
            overlay.ChangeState(OverlayState.Appearing);

            _preventInvalidateLayout = true;
            try
            {
                Children.Add(view, GetOverlaySize(overlay));

                var panOptions = overlay.Options?.Pan;
                if (panOptions != null && overlay.Options.ShowAnimationType != ShowAnimationType.FromCenter)
                {
                    var panLayer = new OverlayPanLayer(panOptions);
                    overlay.PanLayer = panLayer;
                    Children.Add(panLayer, GetOverlaySize(overlay));
                    panLayer.PrepareForPanControl(overlay);
                    panLayer.Activate();

                    // The pan zones travel with the sheet.
                    view.PropertyChanged += (sender, e) =>
                    {
                        if (e.PropertyName == nameof(TranslationY))
                        {
                            panLayer.TranslationY = view.TranslationY + panOptions.YCorrection;
                        }
                        else if (e.PropertyName == nameof(Height))
                        {
                            SetLayoutBounds(panLayer, GetLayoutBounds(view));
                        }
                    };
                }
            }
            finally
            {
                _preventInvalidateLayout = false;
            }
        }

        /// <summary>
        /// Where the overlay goes: full holder width, its measured height capped to the holder
        /// (less the top safe area unless the options ignore it), below the bottom edge, or in the
        /// middle for overlays that show from the centre.
        /// </summary>
        private Rectangle GetOverlaySize(IBaseOverlay overlay)
        {
            var holderWidth = Width > 0 ? Width : DisplayHelper.Width;
            var holderHeight = Height > 0 ? Height : DisplayHelper.Height;
            var maxHeight = overlay.Options?.IgnoreSafeArea == true
                ? holderHeight
                : holderHeight - DisplayHelper.TopSafeArea;

            var request = overlay.View.Measure(holderWidth, maxHeight, MeasureFlags.IncludeMargins).Request;
            var height = Math.Min(request.Height, maxHeight);

            return overlay.Options?.ShowAnimationType == ShowAnimationType.FromCenter
                ? new Rectangle(0, Math.Max(0, (holderHeight - height) / 2), holderWidth, height)
                : new Rectangle(0, holderHeight, holderWidth, height);
        }
    }
}
