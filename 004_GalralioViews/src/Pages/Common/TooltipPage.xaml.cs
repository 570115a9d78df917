/*
 * Animates a tooltip overlay so that it follows a highlighted rectangle. A new CurrentHighlight
 * value is passed, together with the previous one, to UpdateCurrentHighlight. That method starts
 * two 500 ms animations that run side by side. One animation moves the tooltip, its pointers and
 * its corner radii. The other moves the mask cutout and the border around the highlight.
 */
using System;
using System.Drawing;
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using Galralio.Views.Base.Overlay;
using Galralio.Core.ViewModels.Common;
using Xamarin.Forms;
using Rectangle = Xamarin.Forms.Rectangle;

namespace Galralio.Views.Pages.Common
{
    [PagePresentation(typeof(TooltipPageViewModel))]
    public partial class TooltipPage : OverlayView<TooltipPageViewModel>
    {
        /// <summary>
        /// The property is created with a selector for UpdateCurrentHighlight, which receives the
        /// old and new rectangles.
        /// </summary>
        public static readonly BindableProperty CurrentHighlightProperty 
            = BindableObjectExtensions.Create<RectangleF, TooltipPage>(nameof(CurrentHighlight),
                (c) => c.UpdateCurrentHighlight);

        public RectangleF CurrentHighlight
        {
            get => (RectangleF)GetValue(CurrentHighlightProperty);
            set => SetValue(CurrentHighlightProperty, value);
        }

        public TooltipPage()
        {
            InitializeComponent();
        }

        private void UpdateCurrentHighlight(RectangleF oldValue, RectangleF newValue)
        {
            const double pointerHeight = 8f;
            const double pointerWidth = 20f;
            const double animationStartRatio = 0.12;
            const double remainingRatio = 1 - animationStartRatio;
            const double horizontalPadding = 18f;
            const double verticalPadding = 18f;

            // With no previous highlight, the start is one unit above the new rectangle, so the
            // animation still has a start position.
            if (oldValue == default)
                oldValue = new RectangleF(newValue.X, newValue.Y - 1, newValue.Width, newValue.Height);

            // True when the highlight's vertical centre is in the top 55% of the display, and then
            // the tooltip goes below it. For example, with a display height of 800, Y 300 and
            // height 100 give a centre of 350, which is at most 440, so the tooltip starts at
            // Bottom + 18 = 418.
            var isTooltipAboveOld = oldValue.Y + (oldValue.Height * 0.5f) <= DisplayHelper.Height * 0.55;
            var isTooltipAboveNew = newValue.Y + (newValue.Height * 0.5f) <= DisplayHelper.Height * 0.55;

            var tooltipStartY = isTooltipAboveOld
                ? oldValue.Bottom + verticalPadding
                : oldValue.Top - verticalPadding - TooltipView.Height;
            
            TooltipView.Animate(nameof(TooltipView), t =>
            {
                // The first 12% of the timeline is idle. The rest is remapped to 0–1, so t = 0.56
                // becomes 0.44 / 0.88 = 0.5.
                if (t < animationStartRatio) return;
                
                t = (t - animationStartRatio) / remainingRatio;
                // Computed on each frame, so it uses the tooltip's height at that moment.
                var tooltipEndY = isTooltipAboveNew
                    ? newValue.Bottom + verticalPadding
                    : newValue.Top - verticalPadding - TooltipView.Height;
                
                var tooltipY = tooltipStartY + ((tooltipEndY - tooltipStartY) * t);
                AbsoluteLayout.SetLayoutBounds(TooltipView, new Rectangle(0, tooltipY, 1, AbsoluteLayout.AutoSize));
                
                var oldHighlightCenterX = oldValue.X + (oldValue.Width * 0.5f);
                var newHighlightCenterX = newValue.X + (newValue.Width * 0.5f);

                var pointerSingleSideOverflowThreshold = 10f;
                var lowerX = horizontalPadding;
                // Keeps upperX at least lowerX + pointerWidth so that the clamp range below never
                // inverts. At a width of 30, upperX becomes 38 and the pointer stays pinned at 18.
                var upperX = Math.Max(Width - horizontalPadding, lowerX + pointerWidth);
                var highlightCenterX = oldHighlightCenterX + ((newHighlightCenterX - oldHighlightCenterX) * t);
                // Centres the pointer under the moving highlight centre, within the padding. With
                // a centre of 10, 10 - 10 = 0 is clamped to 18.
                var pointerStartX = Math.Clamp(highlightCenterX - pointerWidth * 0.5f, lowerX, upperX - pointerWidth);

                AbsoluteLayout.SetLayoutBounds(TopPointer,
                    new Rectangle(pointerStartX, tooltipY - pointerHeight, pointerWidth, pointerHeight));
                AbsoluteLayout.SetLayoutBounds(BottomPointer,
                    new Rectangle(pointerStartX, tooltipY + TooltipView.Height, pointerWidth, pointerHeight));

                // Distance from the pointer to each edge plus 10, clamped to 10–24. A pointer
                // flush with lowerX gives a left radius of 10, and a distant one gives 24.
                var leftCutoff = pointerStartX - lowerX + pointerSingleSideOverflowThreshold;
                var rightCutoff = upperX - (pointerStartX + pointerWidth) + pointerSingleSideOverflowThreshold;

                var clampedLeftCutoff = Math.Clamp(leftCutoff, pointerSingleSideOverflowThreshold, 24f);
                var clampedRightCutoff = Math.Clamp(rightCutoff, pointerSingleSideOverflowThreshold, 24f);
                
                var regionRadius = 24f;

                // Only the corners on the pointer side use the cutoff radii. The opposite corners
                // stay at 24.
                var borderTopLeft = !isTooltipAboveNew ? regionRadius : clampedLeftCutoff;
                var borderTopRight = !isTooltipAboveNew ? regionRadius : clampedRightCutoff;
                var borderBottomLeft = isTooltipAboveNew ? regionRadius : clampedLeftCutoff;
                var borderBottomRight = isTooltipAboveNew ? regionRadius : clampedRightCutoff;

                BorderEffect.SetBorderRadius(TooltipBackground,
                    new CornerRadius(borderTopLeft, borderTopRight, borderBottomLeft, borderBottomRight));
            }, 16, 500, Easing.CubicInOut);
            
            MaskView.Animate(nameof(MaskView), t =>
            {
                if (t < animationStartRatio) return;
                
                t = (t - animationStartRatio) / remainingRatio;
                // The cutout is a linear blend of each rectangle component. The border is 4 units
                // larger on every side.
                var x = oldValue.X + (newValue.X - oldValue.X) * t;
                var y = oldValue.Y + (newValue.Y - oldValue.Y) * t;
                var width = oldValue.Width + (newValue.Width - oldValue.Width) * t;
                var height = oldValue.Height + (newValue.Height - oldValue.Height) * t;

                MaskView.MaskRegion = new Rectangle(x, y, width, height);
                AbsoluteLayout.SetLayoutBounds(BorderView, new Rectangle(x - 4, y - 4, width + 8, height + 8));
            }, 16, 500, Easing.CubicInOut);
            
            // Pointer visibility switches at once and is not animated.
            TopPointer.Opacity = isTooltipAboveNew ? 1 : 0;
            BottomPointer.Opacity = isTooltipAboveNew ? 0 : 1;
        }
    }
}
