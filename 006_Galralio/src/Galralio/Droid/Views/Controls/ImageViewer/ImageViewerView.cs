/*
 * Builds a swipeable image gallery from a horizontal RecyclerView whose PagerSnapHelper snaps to
 * one page at a time. Settings and commands pass straight through to the adapter. Setting the data
 * source scrolls to its current position and can preload every URL image into Glide's disk cache.
 * Scroll events are turned into a page index and raised as CurrentPositionChanged.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load.Engine;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.Extensions;
using System;
using Galralio.Droid.Listeners;

namespace Galralio.Droid.Views.Controls.ImageViewer
{
	public class ImageViewerView : RelativeLayout
	{
		private RecyclerView _recyclerView;
		private ImageViewerViewAdapter _adapter;
		/// <summary>
		/// The handler runs its work on the UI thread.
		/// </summary>
		private readonly Handler _handler = new Handler(Looper.MainLooper);
		private LinearLayoutManager _layoutManager;
		private bool _precache = true;

		public event EventHandler<int> CurrentPositionChanged;

		public ImageViewerViewModel DataSource
		{
			get => _adapter.DataSource;
			set
			{
				_adapter.DataSource = value;

				// Posted so the scroll runs after the adapter change has been processed, not
				// during it.
				if (value is not null)
					_handler.Post(() => ScrollToPosition(value.CurrentPosition));

				HandlePrecache();
			}
		}

		public bool HasBlurredBackground
		{
			get => _adapter.HasBlurredBackground;
			set => _adapter.HasBlurredBackground = value;
		}

		public bool Precache
		{
			get => _precache;
			set
			{
				_precache = value;

				HandlePrecache();
			}
		}

		public bool ZoomingEnabled
		{
			get => _adapter.ZoomingEnabled;
			set => _adapter.ZoomingEnabled = value;
		}

		public System.Windows.Input.ICommand ItemClickCommand
		{
			get => _adapter.ItemClickCommand;
			set => _adapter.ItemClickCommand = value;
		}

		public System.Windows.Input.ICommand ItemSwipedVerticallyCommand
		{
			get => _adapter.ItemSwipedVerticallyCommand;
			set => _adapter.ItemSwipedVerticallyCommand = value;
		}
		public ImageViewerView(Context context) : base(context) => Initialize();
		public ImageViewerView(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize();
		public ImageViewerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => Initialize();
		protected ImageViewerView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public void ScrollToPosition(int position)
		{
			_layoutManager.ScrollToPosition(position);
		}

		/// <summary>
		/// The adapter and layout manager are detached from the RecyclerView before they are
		/// disposed, and each field is nulled.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _recyclerView is not null)
			{
				if (_adapter is not null)
				{
					_recyclerView.SetAdapter(null);

					_adapter.Dispose();
					_adapter = null;
				}

				if (_layoutManager is not null)
				{
					_recyclerView.SetLayoutManager(null);

					_layoutManager.Dispose();
					_layoutManager = null;
				}

				_recyclerView.Dispose();
				_recyclerView = null;
			}

			base.Dispose(disposing);
		}

		private void Initialize()
		{
			_recyclerView = new RecyclerView(Context);

			_adapter = new ImageViewerViewAdapter();
			_layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);

			_recyclerView.SetAdapter(_adapter);
			_recyclerView.SetLayoutManager(_layoutManager);

			var snapHelper = new PagerSnapHelper();
			snapHelper.AttachToRecyclerView(_recyclerView);

			AddView(_recyclerView, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));

			_recyclerView.AddOnScrollListener(new RecyclerViewOnScrollListener(
				_ => { },
				(_, _) =>
				{
					// Rounds to the nearest page by adding half a page width. For example, width
					// 1000 and offset 1600 give 2100 / 1000 = 2.1, so page 2. The event can repeat
					// the same index on every scroll callback.
					var scrollX = _recyclerView.ComputeHorizontalScrollOffset();
					var width = MeasuredWidth;
					var position = (int)((scrollX + (width / 2)) / (float)width);

				CurrentPositionChanged?.Invoke(this, position);
				}
			));
		}

		/// <summary>
		/// Runs when either DataSource or Precache is set. It does nothing unless Precache is true
		/// and there is at least one image. Non-URL sources are skipped.
		/// </summary>
		private void HandlePrecache()
		{
			if (Precache)
			{
				if (DataSource?.Images?.Length > 0)
				{
					foreach (var image in DataSource.Images)
					{
						var uri = ImageSourceToText(image);

						if (uri.IsUrl())
						{
							Glide.With(Context).Load(uri).SetDiskCacheStrategy(DiskCacheStrategy.All).Preload();
						}
					}
				}
			}
		}

		/// <summary>
		/// A string is returned unchanged. A UriImageSource gives its absolute URI. Anything else
		/// gives null.
		/// </summary>
		internal static string? ImageSourceToText(object? o)
		{
			return o switch
			{
				string s => s,
				Xamarin.Forms.UriImageSource uriImage => uriImage.Uri?.AbsoluteUri,
				_ => null,
			};
		}
	}
}
