/*
 * Lets a short tap on an HFieldBase move focus from an already-focused text input into the field's
 * HEntry. DispatchTouchEvent records where and when each touch goes down. On the up, after normal
 * dispatch, it checks several things: an EditText held focus before dispatch and still holds it,
 * and the finger moved at most 20 dp within 200 ms. The tap must also land inside this view. Only
 * then does it clear focus and post RequestFocusHEntry.
 */
using Android.Content;
using Android.Views;
using Galralio.Views.Controls.UiKit.Inputs.Fields;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.UiKit.Inputs.Fields.Base.HFieldBase), typeof(Galralio.Droid.Renderers.UIKit.Inputs.HFieldBaseRenderer))]

namespace Galralio.Droid.Renderers.UIKit.Inputs
{
    public class HFieldBaseRenderer : ViewRenderer
    {
        Point _downPosition;
        DateTime _downTime;

        new HEntryField Element => (HEntryField)base.Element;

        public HFieldBaseRenderer(Context context) : base(context)
        {
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                _downTime = DateTime.UtcNow;
                _downPosition = new Point(e.RawX, e.RawY);
            }

            if (e.Action != MotionEventActions.Up)
            {
                return base.DispatchTouchEvent(e);
            }

            var previousFocusedView = Context.GetActivity().CurrentFocus;
            var dispatchResult = base.DispatchTouchEvent(e);

            if (!(previousFocusedView is Android.Widget.EditText))
            {
                return dispatchResult;
            }

            var currentFocusedView = Context.GetActivity().CurrentFocus;

            // If dispatch already moved focus elsewhere, that result is kept.
            if (previousFocusedView != currentFocusedView)
            {
                return dispatchResult;
            }

            var moveDistance = _downPosition.Distance(new Point(e.RawX, e.RawY));

            // Movement over 20 dp, converted to pixels, or a hold over 200 ms leaves focus as
            // dispatch set it.
            if (moveDistance > Context.ToPixels(20) || (DateTime.UtcNow - _downTime) > TimeSpan.FromMilliseconds(200))
            {
                return dispatchResult;
            }

            int[] location = new int[2];
            GetLocationOnScreen(location);
            // Converts screen coordinates into the parent space that Left and Top use. For
            // example, a view on screen at x 300 with Left 40, touched at RawX 310, gives x 50,
            // which is inside bounds starting at 40.
            float x = e.RawX + Left - location[0];
            float y = e.RawY + Top - location[1];

            var bounds = new Rectangle(Left, Top, Width, Height);

            if (!bounds.Contains(x, y))
            {
                return dispatchResult;
            }

            Context.GetActivity().Window?.DecorView.ClearFocus();
            // Focus is requested in a later message, after this touch finishes dispatching and the
            // decor view's focus is cleared.
            Post(RequestFocusHEntry);
            
            return dispatchResult;
        }

        void RequestFocusHEntry()
        {
            var element = Element;

            if (element == null)
            {
                return;
            }

            // Nothing happens when the HEntry has no renderer.
            element.GetHEntry().GetRenderer()?.View.RequestFocus();
        }
    }
}
