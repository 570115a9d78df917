/*
 * Lets an ExtendedScrollView react to a downward fling made while the view is scrolled to its top.
 * Every touch is fed both to a GestureDetector driven by CustomGestureListener and to the normal
 * scroll handling. The listener raises OnSwipeBottom for a mostly vertical downward fling, and the
 * renderer's handler calls SwipeDown only when the vertical scroll offset is not above 0.
 */
using System;
using System.Drawing;
using Android.Content;
using Android.Util;
using Android.Views;
using Galralio.Core.Common.Logger;
using Galralio.Droid.Extensions;
using Galralio.Views.Controls;
using Serilog;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using Math = System.Math;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.ExtendedScrollView), typeof(Galralio.Droid.Renderers.ExtendedScrollViewRenderer))]

namespace Galralio.Droid.Renderers {

	public class ExtendedScrollViewRenderer : ScrollViewRenderer {

		#region Private Fields

		private readonly CustomGestureListener _listener;
		private readonly GestureDetector _detector;

		private readonly ILogger _logger;

		#endregion



		#region Public Constructros

		public ExtendedScrollViewRenderer(Context context)
			: base(context) {
			_logger = this.Logger();

			_listener = new();
			_detector = new GestureDetector(context, _listener);
		}

		#endregion



		#region Public Methods

		/// <summary>
		/// While the detector is alive, the touch goes to both the detector and the base, and true
		/// is returned whatever the base reports. An exception is logged and the touch is reported
		/// as unhandled.
		/// </summary>
		public override bool DispatchTouchEvent(MotionEvent? e) {
			try {
				if (!_detector.IsDisposed()) {
					_detector.OnTouchEvent(e);
					base.DispatchTouchEvent(e);

					return true;
				}

				return base.DispatchTouchEvent(e);
			}
			catch (Exception ex) {
				_logger.Error(ex);
				return false;
			}
		}

		public override bool OnTouchEvent(MotionEvent? ev) {
			base.OnTouchEvent(ev);

			return !_detector.IsDisposed() && _detector.OnTouchEvent(ev);
		}

		#endregion



		#region Protected Methods

		/// <summary>
		/// Subscribes when an element is first attached and unsubscribes when the element is
		/// removed.
		/// </summary>
		protected override void OnElementChanged(VisualElementChangedEventArgs e) {
			base.OnElementChanged(e);

			if (e.NewElement == null) {
				_listener.OnSwipeBottom -= HandleOnSwipeBottom;
			}

			if (e.OldElement == null) {
				_listener.OnSwipeBottom += HandleOnSwipeBottom;
			}
		}

		#endregion



		#region Private Methods

		/// <summary>
		/// A positive offset means the content is already scrolled down, so the swipe is ignored.
		/// </summary>
		private void HandleOnSwipeBottom(object sender, EventArgs e) {
			var value = ComputeVerticalScrollOffset();
			if (value > 0) {
				return;
			}

			(Element as ExtendedScrollView)?.SwipeDown();
		}

		#endregion

	}

	public class CustomGestureListener : GestureDetector.SimpleOnGestureListener {

		#region Private Static Fields

		/// <summary>
		/// Distances are raw pixel differences from GetX and GetY. Velocities are those
		/// GestureDetector passes in, in pixels per second.
		/// </summary>
		private static readonly int SWIPE_THRESHOLD = 30;
		private static readonly int SWIPE_VELOCITY_THRESHOLD = 100;

		#endregion



		#region Public Events

		public event EventHandler? OnSwipeBottom;

		#endregion



		#region Private Fields

		private MotionEvent? mLastOnDownEvent;

		#endregion


		#region Public Methods

		/// <summary>
		/// Keeps the down event as a fallback for OnFling, whose first event can be null.
		/// </summary>
		public override bool OnDown(MotionEvent? e) {
			mLastOnDownEvent = e;

			return true;
		}

		public override bool OnFling(MotionEvent? e1, MotionEvent? e2, float velocityX, float velocityY) {
			if (e1 == null) {
				e1 = mLastOnDownEvent;
			}

			var diffY = e2!.GetY() - e1!.GetY();
			var diffX = e2.GetX() - e1.GetX();

			var absDiffX = Math.Abs(diffX);
			var absDiffY = Math.Abs(diffY);

			// For a down at y=100 and a fling ending at y=180 with 20 px of sideways movement, 80
			// > 20 and 80 > 30. At a velocity of 500 the event is raised. An upward fling gives a
			// negative diffY and raises nothing.
			if (absDiffX < absDiffY) {
				if (absDiffY > SWIPE_THRESHOLD
					&& Math.Abs(velocityY) > SWIPE_VELOCITY_THRESHOLD) {
					if (diffY > 0) {
						OnSwipeBottom?.Invoke(this, null);
					}
				}
			}

			return base.OnFling(e1, e2, velocityX, velocityY);
		}

		#endregion

	}

}
