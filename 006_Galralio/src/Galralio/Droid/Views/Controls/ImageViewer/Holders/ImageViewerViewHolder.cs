/*
 * Shows one page of a horizontal image pager. The image is loaded with Glide into a zoomable view,
 * with an optional blurred copy behind it. A touch listener separates pinch, pan and horizontal
 * paging from a vertical drag that triggers a swipe command. The adapter calls Bind when it binds
 * the holder and Reset when it recycles it. Reset clears the image and removes the click handler
 * that Bind added.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Droid.Extensions;
using Galralio.Droid.Libs.Glidex;
using Galralio.Droid.Listeners;
using JP.Sybedex.Blurry;
using Java.Interop;
using Serilog;
using System;
using System.Windows.Input;

namespace Galralio.Droid.Views.Controls.ImageViewer.Holders
{
	public class ImageViewerViewHolder : RecyclerView.ViewHolder
	{
		private readonly ILogger _logger;
		private readonly ImageView _backgroundImageView;
		private readonly ProgressBar _loadingProgressBar;
		private readonly TouchImageView.TouchImageView _zoomableImageView;
		private bool _firstMove;
		private bool _verticalSwiping;
		private object _imageSource;
		private GlideCustomTarget _imageTarget;
		private float _touchX;
		private float _touchY;
		private float _dx;
		private float _dy;
		private VelocityTracker _velocityTracker;

		public ImageViewerViewHolder(View view, ViewGroup parent) : base(view)
		{
			_logger = this.Logger();

			_loadingProgressBar = view.FindViewById<ProgressBar>(Resource.Id.LoadingProgressBar);

			_backgroundImageView = view.FindViewById<ImageView>(Resource.Id.BackgroundImageView);

			_zoomableImageView = view.FindViewById<TouchImageView.TouchImageView>(Resource.Id.ZoomableImageView);
			_zoomableImageView.SuperMinMultiplier = 0f;
			_zoomableImageView.SuperMaxMultiplier = 10f;
			_zoomableImageView.DoubleTapScale = 2f;

			// Returning false lets the zoomable view handle the event itself. Returning true
			// consumes it here. The `parent` is the RecyclerView, and its touch interception is
			// switched on and off to share gestures with it.
			_zoomableImageView.SetOnTouchListener(new ViewOnTouchListener((v, ev) =>
			{
				if (parent.IsNotAlive())
					return false;

				var action = ev.Action;
				var actionIndex = ev.ActionIndex;

				// Two fingers, or an image that can still pan both left and right, mean a zoom or
				// pan is in progress. The parent must not steal the gesture, and any vertical drag
				// state is dropped.
				if (ev.PointerCount >= 2 || (v.CanScrollHorizontally(1) && v.CanScrollHorizontally(-1)))
				{
					switch (action)
					{
						case MotionEventActions.Down:
						case MotionEventActions.Move:
							_firstMove = false;
							_verticalSwiping = false;
							v.TranslationY = 0f;
							RecycleVelocityTracker();

							SetRequestDisallowInterceptTouchEvent(parent, true);

							return false;

						case MotionEventActions.Up:
							RecycleVelocityTracker();

							SetRequestDisallowInterceptTouchEvent(parent, false);

							return true;
					}
				}
				else if (ItemSwipedVerticallyCommand is not null && !v.CanScrollHorizontally(1) && !v.CanScrollHorizontally(-1))
				{
					// Only the primary pointer drives the swipe. Events for other pointer indexes
					// are consumed.
					switch (actionIndex)
					{
						case 0:
							switch (action)
							{
								case MotionEventActions.Down:
									_velocityTracker = VelocityTracker.Obtain();
									_velocityTracker?.AddMovement(ev);

									_touchX = ev.RawX;
									_touchY = ev.RawY;

									_firstMove = true;
									break;
								case MotionEventActions.Move:
									_velocityTracker?.AddMovement(ev);

									_dx = ev.RawX - _touchX;
									_dy = ev.RawY - _touchY;

									// The direction is fixed once, on the first move where both
									// deltas are nonzero. It is vertical when half of |dy| is at
									// least |dx|. For example, dx=20 and dy=40 gives 20 >= 20,
									// which is vertical. dx=30 and dy=40 gives 20 < 30, which is
									// not vertical.
									if (_firstMove && _dx != 0f && _dy != 0f)
									{
										_firstMove = false;
										var dxt = Math.Abs(_dy) * 0.5f;

										if (dxt >= Math.Abs(_dx))
										{
											_verticalSwiping = true;

											SetRequestDisallowInterceptTouchEvent(parent, true);
										}
										else
										{
											_verticalSwiping = false;
										}
									}

									// A non-vertical drag is not translated here. No disallow
									// request was made, so the RecyclerView can still intercept it
									// and page.
									if (!_verticalSwiping)
										return true;

									v.TranslationY = _dy;
									break;
								case MotionEventActions.Up:
									if (!_verticalSwiping)
										return true;

									// Velocity is in pixels per second. The command fires when the
									// drag reaches 100dp in either direction, or when the downward
									// velocity is at least 100. The view then always animates back
									// to zero offset.
									_velocityTracker?.ComputeCurrentVelocity(1000);
									var velocityY = _velocityTracker?.GetYVelocity(0) ?? 0;

									if (Math.Abs(v.TranslationY) >= 100f.DpToPx() || velocityY >= 100f)
										ItemSwipedVerticallyCommand?.Execute(null);

									var animator = Android.Animation.ObjectAnimator.OfFloat(v, "translationY", 0f);
									var set = new Android.Animation.AnimatorSet();
									set.Play(animator);
									set.SetDuration(200);
									set.SetInterpolator(new Android.Views.Animations.DecelerateInterpolator());
									set.Start();

									RecycleVelocityTracker();
									break;
							}
							break;
						default:
							return true;
					}
				}

				// Any release that reaches this point clears the vertical state and lets the
				// parent intercept again.
				if (action == MotionEventActions.Up)
				{
					_verticalSwiping = false;
					SetRequestDisallowInterceptTouchEvent(parent, false);

					return true;
				}

				return true;
			}));
		}

		public object ImageSource
		{
			get => _imageSource;
			set
			{
				// Skips work when the same instance is assigned again.
				if (_imageSource == value)
					return;

				_imageSource = value;

				// When the view or its activity is no longer alive, no new load starts. Only a
				// pending target is cleared, through the application context.
				if (ItemView.IsNotAlive() || ItemView.Context.GetActivityFromContext().IsNotAlive())
				{
					if (_imageTarget is not null)
					{
						if (ItemView.Context?.ApplicationContext is { } appContext)
						{
							Glide.With(appContext).Clear(_imageTarget);
							_imageTarget = null;
						}
					}
					return;
				}

				// The previous request is cleared so a late result for an old source cannot land
				// in this recycled holder.
				if (_imageTarget is not null)
				{
					Glide.With(ItemView).Clear(_imageTarget);
					_imageTarget = null;
				}

				var uri = ImageViewerView.ImageSourceToText(value);

				// Only URLs are loaded. Any other source, including null from Reset, blanks both
				// images and hides the spinner.
				if (uri.IsUrl())
				{
					_loadingProgressBar.Visibility = ViewStates.Visible;

					// The callbacks are, in order: set the image (and the blur when enabled),
					// blank both views, and hide the spinner.
					Glide.With(ItemView).Load(uri).Into(_imageTarget = new GlideCustomTarget(
						(drawable, _) =>
						{
							if (HasBlurredBackground
								&& drawable is BitmapDrawable { Bitmap: { } bitmap })
							{
								SetBlurredBackgroundImage(bitmap);
							}

							_zoomableImageView.SetImageDrawable(drawable);

							_loadingProgressBar.Visibility = ViewStates.Gone;
						},
						_ =>
						{
							_backgroundImageView?.SetImageDrawable(null);
							_zoomableImageView?.SetImageDrawable(null);
						},
						_ => _loadingProgressBar.Visibility = ViewStates.Gone));
				}
				else
				{
					_backgroundImageView.SetImageDrawable(null);
					_zoomableImageView.SetImageDrawable(null);
					_loadingProgressBar.Visibility = ViewStates.Gone;
				}
			}
		}

		public bool HasBlurredBackground
		{
			get => _backgroundImageView.Visibility == ViewStates.Visible;
			set
			{
				// Compares the current visibility state with the requested value and returns early
				// when they already match.
				if (_backgroundImageView.Visibility == ViewStates.Visible == value)
					return;

				_backgroundImageView.Visibility = value.ToViewStates();

				// Turning the blur on with no background yet blurs the bitmap that is already
				// shown.
				if (value && _backgroundImageView.Drawable is not { })
				{
					if (_zoomableImageView.Drawable is BitmapDrawable { Bitmap: { } bitmap })
					{
						SetBlurredBackgroundImage(bitmap);
					}
				}
			}
		}

		public bool ZoomingEnabled
		{
			get => _zoomableImageView.IsZoomEnabled;
			set => _zoomableImageView.IsZoomEnabled = value;
		}

		public ICommand ItemClickCommand { get; set; }

		public ICommand ItemSwipedVerticallyCommand { get; set; }

		public void ResetZoom()
		{
			_zoomableImageView.ResetZoom();
		}

		public void Bind()
		{
			ResetZoom();

			_zoomableImageView.Click += Clicked;
		}

		public void Reset()
		{
			ImageSource = null;
			ResetZoom();

			_zoomableImageView.Click -= Clicked;
		}

		private void Clicked(object sender, EventArgs ev)
		{
			ItemClickCommand?.Execute(LayoutPosition);
		}

		/// <summary>
		/// Blurry uses radius 10 and sampling 2. Failures are logged and not rethrown.
		/// </summary>
		private void SetBlurredBackgroundImage(Bitmap bitmap)
		{
			var self = this;

			try
			{
				Blurry.With(self.ItemView.Context)
					.Radius(10)
					.Sampling(2)
					.From(bitmap)
					.Into(self._backgroundImageView);
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}

		/// <summary>
		/// Returns the tracker to its pool and nulls the field, so repeated calls do nothing.
		/// </summary>
		private void RecycleVelocityTracker()
		{
			if (_velocityTracker is null)
				return;

			_velocityTracker.Recycle();
			_velocityTracker = null;
		}

		/// <summary>
		/// Skips the call when the parent is gone, and logs any exception instead of throwing it.
		/// </summary>
		private void SetRequestDisallowInterceptTouchEvent(ViewGroup recyclerView, bool disallowIntercept)
		{
			try
			{
				if (recyclerView.IsAlive())
					recyclerView.RequestDisallowInterceptTouchEvent(disallowIntercept);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error: Can't set Intercept Touch for ZoomableImageView");
			}
		}
	}
}
