/*
 * Hosts a pull-to-refresh vertical list of car adverts, with optional header, footer and banner
 * items, and forwards most settings to its adapter. Initialize builds the views in order: a
 * refresh layout wrapping a RecyclerView, with the adapter, a layout manager that can lock
 * scrolling, and a decoration that outlines blocked adverts. A scroll listener saves the first
 * visible advert's id and offset whenever scrolling stops, updates IsOnTop, raises Scrolled and
 * reports which items are at least half visible. The saved position is read back through
 * caller-supplied delegates after the first pre-draw or when CarAdverts is set, at most until a
 * position has been saved in this view.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Droid.Extensions;
using Galralio.Droid.Listeners;
using Galralio.Droid.Views.Controls.CarAdverts.Holders;
using Serilog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Galralio.Core.Common.CoreColors;
using View = Android.Views.View;
using Rect = Android.Graphics.Rect;

namespace Galralio.Droid.Views.Controls.CarAdverts
{
	public class CarAdvertsListView : FrameLayout
	{
		/// <summary>
		/// Set once the first pre-draw has happened; restoring scroll position waits for it.
		/// </summary>
		private bool _drawn;
		/// <summary>
		/// Set after the first successful save, after which LoadScrollPosition no longer restores
		/// the stored position.
		/// </summary>
		private bool _saved;

		private RecyclerView _recyclerView;
		private CarAdvertsListViewAdapter _adapter;
		private CarAdvertsLayoutManager _layoutManager;
		private SwipeRefreshLayout _refreshLayout;
		private ILogger _logger;
		private bool _singleItem;

		/// <summary>
		/// Used to post the delayed smooth scroll in ScrollToTop on the main thread.
		/// </summary>
		private readonly Handler _handler = new(Looper.MainLooper);

		public bool IsOnTop { get; private set; } = true;

		public CarAdvertsListView(Context context)
			: base(context) => Initialize();

		public CarAdvertsListView(Context context, IAttributeSet attrs)
			: base(context, attrs) => Initialize();

		public CarAdvertsListView(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr) => Initialize();

		public CarAdvertsListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs, defStyleAttr, defStyleRes) => Initialize();

		/// <summary>
		/// Does not call Initialize, so the child views and adapter stay null for an instance built
		/// this way.
		/// </summary>
		protected CarAdvertsListView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Setting the adverts also attempts to restore the saved scroll position for the new data.
		/// </summary>
		public CarAdvertsViewModel CarAdverts
		{
			get => _adapter.CarAdverts;
			set
			{
				_adapter.CarAdverts = value;

				LoadScrollPosition();
			}
		}

		public bool BigItem
		{
			get => _adapter.BigItem;
			set => _adapter.BigItem = value;
		}

		public View Header
		{
			get => _adapter.Header;
			set => _adapter.Header = value;
		}

		public View Footer
		{
			get => _adapter.Footer;
			set => _adapter.Footer = value;
		}
		
		public bool ShowHeaderWhenEmpty
		{
			get => _adapter.ShowHeaderWhenEmpty;
			set => _adapter.ShowHeaderWhenEmpty = value;
		}
		
		public bool ShowFooterWhenEmpty
		{
			get => _adapter.ShowFooterWhenEmpty;
			set => _adapter.ShowFooterWhenEmpty = value;
		}
		
		public bool IsRefreshing
		{
			get => _refreshLayout.Refreshing;
			// The change is posted to the main thread, so a read just after a set may still return
			// the old value.
			set => MainThread.BeginInvokeOnMainThread(() => _refreshLayout.Refreshing = value);
		}

		public Thickness Padding
		{
			get => new(
				_recyclerView.PaddingLeft.PxToDp(),
				_recyclerView.PaddingTop.PxToDp(),
				_recyclerView.PaddingRight.PxToDp(),
				_recyclerView.PaddingBottom.PxToDp());
			set => _recyclerView.SetPadding(
				value.Left.DpToPx(),
				value.Top.DpToPx(),
				value.Right.DpToPx(),
				value.Bottom.DpToPx());
		}
		
		public bool IsEditing
		{
			get => _adapter.IsEditing;
			set =>  _adapter.IsEditing = value;
		}

		private bool _isRefreshable = true;
		
		/// <summary>
		/// Always false while SingleItem is true, whatever value was set.
		/// </summary>
		public bool IsRefreshable
		{
			get => _isRefreshable && !SingleItem;
			set
			{
				_isRefreshable = value;
				UpdateIsRefreshable();
			}
		}

		public bool SingleItem
		{
			get => _singleItem;
			set
			{
				_singleItem = value;
				UpdateIsRefreshable();
			}
		}

		/// <summary>
		/// Measures only the first attached child, at this view's exact width and unbounded height;
		/// gives an empty rectangle when there is no child.
		/// </summary>
		public Rect ContentSize
		{
			get
			{
				var child = _recyclerView.GetChildAt(0);
                
				child?.Measure(MeasureSpec.MakeMeasureSpec(MeasuredWidth, MeasureSpecMode.Exactly),
					MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                
				return new Rect(0, 0, child?.MeasuredWidth ?? 0, child?.MeasuredHeight ?? 0);
			}
		}

		public event EventHandler Scrolled;
        
		/// <summary>
		/// Handlers are forwarded to the adapter; they are ignored when the adapter was never
		/// created.
		/// </summary>
		public event EventHandler<CarAdvertsListViewAdapter.ItemViewDisplayedEventArgs> ItemViewDisplayed
		{
			add
			{
				if(_adapter is null || value is null)
				{
					return;
				}
				_adapter.ItemViewDisplayed += value;
			}
			remove
			{
				if (_adapter is null || value is null)
				{
					return;
				}
				_adapter.ItemViewDisplayed -= value;
			}
		}

        /// <summary>
        /// When the list is far down, it first jumps near the top and then smooth-scrolls, so the
        /// animation stays short. Example: first 100, last 105 gives count 5, and 25 &lt; 105, so
        /// it jumps to position 10 and smooth-scrolls to 0 after 100 ms; first 2, last 6 gives 20
        /// &lt; 6 false, so it smooth-scrolls directly.
        /// </summary>
        public void ScrollToTop()
        {
	        var firstVisiblePosition = _layoutManager.FindFirstVisibleItemPosition();
            var lastVisiblePosition = _layoutManager.FindLastVisibleItemPosition();
            var count = lastVisiblePosition - firstVisiblePosition;
				
            if (firstVisiblePosition >= 0 &&
                lastVisiblePosition > firstVisiblePosition &&
                count * 5 < lastVisiblePosition)
            {
                _recyclerView.ScrollToPosition(count * 2);
					
                _handler.PostDelayed(() =>
                {
                    _recyclerView.SmoothScrollToPosition(0);
                }, 100);
            }
            else
            {
                _recyclerView.SmoothScrollToPosition(0);
            }

            IsOnTop = true;
        }

		/// <summary>
		/// The save delegate receives an advert id and the pixel top of its view; the load delegate
		/// returns the same pair, and (0, 0) is used when it is not set.
		/// </summary>
		public Action<int, int> SaveCarAdvertScrollPositionAction { get; set; }
		public Func<(int, int)> LoadCarAdvertScrollPositionFunc { get; set; }
		private void SaveCarAdvertsScrollPosition(int id, int offset) => SaveCarAdvertScrollPositionAction?.Invoke(id, offset);
		private (int, int) LoadCarAdvertsScrollPosition() => LoadCarAdvertScrollPositionFunc?.Invoke() ?? (0, 0);

		private void Initialize()
		{
			if (Context.IsNotAlive())
			{
				return;
			}
			
			_logger = this.Logger();
			
			SetClipChildren(true);
			
			// The refresh layout asks ScrolledToTop to decide whether the pull gesture may start.
			_refreshLayout = new FixedSwipeRefreshLayout(Context, ScrolledToTop)
			{
				LayoutParameters = new LayoutParams(
					ViewGroup.LayoutParams.MatchParent,
					ViewGroup.LayoutParams.MatchParent)
			};
			_refreshLayout.Refresh += Refreshed;

			_recyclerView = new RecyclerView(Context)
			{
				LayoutParameters = new ViewGroup.LayoutParams(
					ViewGroup.LayoutParams.MatchParent,
					ViewGroup.LayoutParams.MatchParent),
				VerticalScrollBarEnabled = false
			};
			_recyclerView.SetClipToPadding(false);

			_adapter = new CarAdvertsListViewAdapter(this, _recyclerView);
			_recyclerView.SetAdapter(_adapter);

			var pool = _recyclerView.GetRecycledViewPool();
			// A maximum of zero recycled views for header and banner types means those holders are
			// not kept in the pool for reuse.
			pool.SetMaxRecycledViews((int)CarAdvertsListViewAdapter.ViewType.Header, 0);
			pool.SetMaxRecycledViews((int)CarAdvertsListViewAdapter.ViewType.BannerItem, 0);

			_layoutManager = new CarAdvertsLayoutManager(Context);
			_recyclerView.SetLayoutManager(_layoutManager);
			_recyclerView.AddItemDecoration(new BlockedItemDecoration(Context)); 

			var recyclerViewOnScrollListener = new RecyclerViewOnScrollListener(state =>
			{
				// True when the scroll state is idle; only then is the position saved and IsOnTop
				// can become true.
				var isDragging = state == RecyclerView.ScrollStateIdle;
				
				if (isDragging)
				{
					SaveScrollPosition();
				}
				IsOnTop = isDragging && ScrolledToTop();
				
				Scrolled?.Invoke(this, EventArgs.Empty);
				
				ReportItemsVisibility();
			});
			
			_recyclerView.AddOnScrollListener(recyclerViewOnScrollListener);
			
			AddView(_refreshLayout);
			_refreshLayout.AddView(_recyclerView);

			// The first pre-draw marks the view as drawn and triggers the first scroll
			// restoration.
			ViewTreeObserver.PreDraw += PreDrawn;

			// A theme change rebinds every item so holders can pick up new colors.
			Application.Current.RequestedThemeChanged += RequestedThemeChanged;
		}

		private void RequestedThemeChanged(object sender, AppThemeChangedEventArgs ev)
		{
			_adapter.NotifyDataSetChanged();
		}

		/// <summary>
		/// Reports the data indices of the first and last non-header, non-footer items that are at
		/// least half visible, or -1 for both when none are. Example: a 300 px view with only 140
		/// px on screen is skipped since 140 &lt; 150.
		/// </summary>
		private void ReportItemsVisibility()
		{
			var firstVisiblePosition = _layoutManager.FindFirstVisibleItemPosition();
			var lastVisiblePosition = _layoutManager.FindLastVisibleItemPosition();
			var rect = new Rect();
			var firstVisibleId = -1;
			var lastVisibleId = -1;
			for (var index = firstVisiblePosition; index <= lastVisiblePosition; index++)
			{
				if (_adapter.IsHeaderPosition(index)
				    || _adapter.IsFooterPosition(index))
				{
					continue;
				}
				
				var view = _layoutManager.FindViewByPosition(index);
				if (view == null)
				{
					continue;
				}
				
				view.GetGlobalVisibleRect(rect);
				var h1 = rect.Height();
				var h2 = view.Height;

				if (h1 < h2 >> 1)
				{
					continue;
				}
				
				var i = _adapter.GetDataPosition(index);
				
				if (firstVisibleId == -1)
				{
					firstVisibleId = lastVisibleId = i;
				}
				else
				{
					lastVisibleId = i;
				}
			}
			
			CarAdverts?.ReportItemsBecameVisible(firstVisibleId, lastVisibleId);
		}

		private void PreDrawn(object sender, EventArgs ev)
		{
			if (this.IsNotAlive() || this.ViewTreeObserver.IsNotAlive())
			{
				return;
			}
			
			this.ViewTreeObserver.PreDraw -= PreDrawn;

			_drawn = true;
			
			LoadScrollPosition();
		}

		/// <summary>
		/// Stores the first visible advert's id with the pixel top of its view, so the position
		/// survives data reloads that shift indices.
		/// </summary>
		private void SaveScrollPosition()
		{
			if (_adapter.ItemCount <= 0)
			{
				return;
			}

			var position = _layoutManager.FindFirstVisibleItemPosition();

			// Nothing is saved when no item is laid out or the header is first visible; non-advert
			// items also return without saving.
			if (position == -1 || _adapter.IsHeaderPosition(position))
			{
				return;
			}
			
			var view = _layoutManager.FindViewByPosition(position);
			var top = view.Top;
			var dataPosition = int.MinValue;
			
			try
			{
				dataPosition = _adapter.GetDataPosition(position);
				var item = _adapter.ItemsSource?.ElementAtOrDefault(dataPosition);

				if (item is not SearchResultItemViewModel carAdvert)
				{
					return;
				}
				
				SaveCarAdvertsScrollPosition(carAdvert.Id, top);

				_saved = true;
			}
			catch (Exception ex)
			{
				var itemsSourceType = _adapter.ItemsSource?.GetType();
				var itemsSourceCount = (_adapter.ItemsSource as ICollection)?.Count ?? int.MinValue;
				var adapterItemCount = _adapter.ItemCount;
				
				Galralio.Core.Common.Logger.LoggerExtensions.Error(_logger, ex, "SaveScrollPosition");
				
				_logger.Error("SaveScrollPosition exception data:\n\r" +
				              "_adapter.ItemsSource: {ItemsSourceType}\n\r" +
				              "_adapter.ItemsSource.Count: {ItemsSourceCount}\n\r" +
				              "_adapter.ItemCount: {AdapterItemCount}\n\r" +
				              "dataPosition: {DataPosition}\n\r" +
				              "position: {Position}\n\r",
					itemsSourceType, 
					itemsSourceCount, 
					adapterItemCount, 
					dataPosition, 
					position);
			}
		}

		/// <summary>
		/// Runs only after the first draw and before any save, with a non-empty source and a
		/// positive stored id; the id is found in the data, mapped back to an adapter position and
		/// scrolled to with the stored offset.
		/// </summary>
		private void LoadScrollPosition()
		{
			if (!_drawn || _saved)
			{
				return;
			}

			if (_adapter.ItemsSource is null || !_adapter.ItemsSource.Any())
			{
				return;
			}

			var (id, offset) = LoadCarAdvertsScrollPosition();

			if (id <= 0)
			{
				return;
			}
			
			var carAdvert = _adapter.ItemsSource.FirstOrDefault(it => 
				it is SearchResultItemViewModel sri && sri.Id == id);

			if (carAdvert is null)
			{
				return;
			}
			
			var position = _adapter.ItemsSource.GetPosition(carAdvert);
			position = _adapter.GetViewPosition(position);
			
			_layoutManager.ScrollToPositionWithOffset(position, offset);
		}

		private void Refreshed(object sender, EventArgs ev)
		{
			CarAdverts?.InvokeRefresh();
		}

		/// <summary>
		/// SingleItem locks list scrolling and turns off pull-to-refresh; otherwise refresh follows
		/// IsRefreshable.
		/// </summary>
		private void UpdateIsRefreshable()
		{
			_layoutManager.Enabled = !SingleItem;
			_refreshLayout.Enabled = IsRefreshable;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_refreshLayout.Refresh -= Refreshed;
				ViewTreeObserver.PreDraw -= PreDrawn;
				Application.Current.RequestedThemeChanged -= RequestedThemeChanged;
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// After every measure pass the visible range is reported again and each advert holder is
		/// told its parent was measured.
		/// </summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

			ReportItemsVisibility();
			
			ForEachViewHolder(holder =>
			{
				(holder as CarAdvertBaseViewHolder)?.OnParentMeasure(_recyclerView);
			});
		}

		public void ForEachViewHolder(Action<RecyclerView.ViewHolder> action)
		{
			for (var i = 0; i < _recyclerView.ChildCount; i++)
			{
				var childView = _recyclerView.GetChildAt(i);
				if (childView is not null)
				{
					var baseViewHolder= _recyclerView.GetChildViewHolder(childView);
					action?.Invoke(baseViewHolder);
				}
			}
		}

		/// <summary>
		/// True when the list cannot scroll further up, the first item is fully visible, or the
		/// first item's view sits exactly at the top edge.
		/// </summary>
		private bool ScrolledToTop()
			=> !_recyclerView.CanScrollVertically(-1) ||
			   _layoutManager.FindFirstCompletelyVisibleItemPosition() == 0 ||
			   _layoutManager.FindFirstVisibleItemPosition() == 0 &&
			   _layoutManager.FindViewByPosition(0)?.Top == 0;

		private class FixedSwipeRefreshLayout : SwipeRefreshLayout
		{
			private readonly Func<bool> _scrolledToTop;
			
			public FixedSwipeRefreshLayout(Context context, Func<bool> scrolledToTop) : base(context)
			{
				_scrolledToTop = scrolledToTop;
			}

			/// <summary>
			/// Uses the list's own top check instead of the base child check when one was supplied.
			/// </summary>
			public override bool CanChildScrollUp()
			{
				if (_scrolledToTop != null)
				{
					return !_scrolledToTop();
				}
				
				return base.CanChildScrollUp();
			}
		}
		
		private class CarAdvertsLayoutManager : LinearLayoutManager
		{
			public bool Enabled { get; set; } = true;
			public CarAdvertsLayoutManager(Context context) : base(context)
			{
			}

			/// <summary>
			/// Vertical scrolling is allowed only while Enabled is true.
			/// </summary>
			public override bool CanScrollVertically() => Enabled && base.CanScrollVertically();
		}
		
		/// <summary>
		/// Draws a rounded outline around the leading run of blocked adverts, with a warning icon
		/// at its top-right corner.
		/// </summary>
		private class BlockedItemDecoration : RecyclerView.ItemDecoration
		{
			private readonly Drawable _fireBlockedDrawable;
			private readonly GradientDrawable _blockedDrawable;
			
			public BlockedItemDecoration(Context context)
			{
				_blockedDrawable = new GradientDrawable();
				_blockedDrawable.SetCornerRadius(12f.DpToPxF());
				_fireBlockedDrawable = ContextCompat.GetDrawable(context, Resource.Drawable.fire_blocked);
			}
			
			public override void OnDrawOver(Canvas canvas, RecyclerView parent, RecyclerView.State state)
			{
				var childCount = parent.ChildCount;
				var adapter = parent.GetAdapter() as CarAdvertsListViewAdapter;
				var layoutManager = parent.GetLayoutManager() as LinearLayoutManager;
				
				// The outline starts at the list's scroll origin, so it moves with the content;
				// left holds the bottom edge of the run and stays equal to top until a blocked
				// advert is found.
				var top = -parent.ComputeVerticalScrollOffset();
				
				var left = top;
				
				for (var i = 0; i < childCount; i++)
				{
					var child = parent.GetChildAt(i);

					if (child is null)
					{
						continue;
					}
					
					var childPosition = layoutManager!.GetPosition(child);

					if (childPosition == -1 || adapter.IsHeaderPosition(childPosition))
					{
						continue;
					}
					
					childPosition = adapter.GetDataPosition(childPosition);
					
					var item = adapter.ItemsSource?.ElementAtOrDefault(childPosition);

					// Items that are not adverts are skipped, but the first unblocked advert ends
					// the run.
					if (item is not SearchResultItemViewModel { IsBlocked: var isBlocked } carAdvert)
					{
						continue;
					}

					if (!isBlocked)
					{
						break;
					}
					
					left = child.Bottom;
				}

				// No blocked advert was found at the start of the visible children, so nothing is
				// drawn.
				if (left == top)
				{
					return;
				}
				
				var rectColor = ColorStateList.ValueOf(TextWarning.ToPlatform());
				
				_blockedDrawable.SetStroke(2f.DpToPx(), rectColor);
				_blockedDrawable.SetBounds(0, top, parent.Width, left);
				_blockedDrawable.Draw(canvas);

				_fireBlockedDrawable.SetTintList(rectColor);
				// The icon is a 32 dp square inset 8 dp from the right edge and from the outline's
				// top.
				_fireBlockedDrawable.SetBounds(
					parent.Width - 40f.DpToPx(),
					top + 8f.DpToPx(),
					parent.Width - 8f.DpToPx(),
					top + 40f.DpToPx());
				_fireBlockedDrawable.Draw(canvas);
			}
		}
	}
}
