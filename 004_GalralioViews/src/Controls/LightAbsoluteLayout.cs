/*
 * An AbsoluteLayout that does not invalidate its own measure when a child is added or removed.
 */
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class LightAbsoluteLayout : AbsoluteLayout
    {
        protected override bool ShouldInvalidateOnChildAdded(View child) => false;

        protected override bool ShouldInvalidateOnChildRemoved(View child) => false;
    }
}
