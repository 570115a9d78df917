/*
 * Collection view renderer that adds a downward-swipe gesture. Every touch goes to a
 * GestureDetector whose CustomGestureListener raises OnSwipeBottom; the renderer subscribes on
 * first attach and unsubscribes on detach. A swipe calls the element's SwipeDown only when the
 * list is scrolled to the very top.
 */
#region

using System;
using Android.Content;
using Android.Views;
using Galralio.Views.Controls;
using Xamarin.Forms.Platform.Android;

#endregion

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.ExtendedCollectionView), typeof(Galralio.Droid.Renderers.ExtendedCollectionViewRenderer))]

namespace Galralio.Droid.Renderers
{
    public class ExtendedCollectionViewRenderer : CollectionViewRenderer
    {
        private readonly CustomGestureListener _listener;
        private readonly GestureDetector _detector;

        public ExtendedCollectionViewRenderer(Context context) :
            base(context)
        {
            _listener = new CustomGestureListener();
            _detector = new GestureDetector(context, _listener);
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (_detector != null)
            {
                // The detector sees the event before normal dispatch. True is returned whatever
                // base reports, so the view keeps getting the rest of the gesture.
                _detector.OnTouchEvent(e);
                base.DispatchTouchEvent(e);
                return true;
            }

            return base.DispatchTouchEvent(e);
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            base.OnTouchEvent(ev);
            // Base handling still runs, but the result reflects only whether the detector consumed
            // the event.
            return _detector != null && _detector.OnTouchEvent(ev);
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.ItemsView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
            {
                _listener.OnSwipeBottom -= HandleOnSwipeBottom;
            }

            // Subscribes only when there was no previous element, so switching elements does not
            // add a second handler.
            if (e.OldElement == null)
            {
                _listener.OnSwipeBottom += HandleOnSwipeBottom;
            }
        }

        private void HandleOnSwipeBottom(object sender, EventArgs e)
        {
            var offset = ComputeVerticalScrollOffset();
            // Offset 0 means the list is at the top. Any positive offset, such as 120, means it is
            // scrolled, so the swipe is ignored.
            if (offset > 0)
            {
                return;
            }

            (this.Element as ExtendedCollectionView)?.SwipeDown();
        }
    }
}
