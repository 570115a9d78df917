/*
 * Scrolls a ScrollView to an element with a custom length and easing, by animating the vertical
 * offset frame by frame instead of using the built-in animated scroll.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Galralio.Extensions.Forms
{
    public static class ScrollViewExtensions
    {
        public static async Task ScrollToAsync(this ScrollView scrollView, VisualElement item, ScrollToPosition position, uint length = 250, Easing easing = null, int margin = 0)
        {
            var startY = scrollView.ScrollY;
            var endPoint = scrollView.GetScrollPositionForElement(item, position);
            var endX = endPoint.X;

            await scrollView.Animate("ScrollToAsync",
                t =>
                {
                    // Interpolates from the starting Y to the target. With startY 100, target 500
                    // and t 0.5 this gives 300 plus margin. The margin is added on every frame, t
                    // = 0 included, and X jumps straight to endX.
                    var endY = startY + (endPoint.Y - startY) * t + margin;
                    // This is ScrollView's own three-argument ScrollToAsync, called with animation
                    // off, so each frame sets the position directly.
                    scrollView.ScrollToAsync(endX, endY, false);
                },
                length: length,
                easing: easing ?? Easing.CubicOut);
        }
    }
}
