// Stand-in for AndroidX.RecyclerView: a list view that binds one view holder per item of its
// adapter (no recycling, no pixels), with layout managers, decorations and scroll listeners.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	public partial class RecyclerView : ViewGroup
	{
		public const int NoPosition = -1;
		public const int ScrollStateIdle = 0;
		public const int ScrollStateDragging = 1;
		public const int ScrollStateSettling = 2;
		public const int Horizontal = 0;
		public const int Vertical = 1;

		readonly List<ViewHolder> holders = new List<ViewHolder>();
		readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
		readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
		Adapter adapter;
		Adapter boundBy;

		public RecyclerView(Context context) : base(context) { }
		public RecyclerView(Context context, IAttributeSet attrs) : base(context) { }
		protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public LayoutManager GetLayoutManager() => layoutManager;
		LayoutManager layoutManager;
		public bool HasFixedSize { get; private set; }
		public bool NestedScrollingEnabled { get; set; } = true;
		public int ScrollState { get; private set; }
		public IReadOnlyList<ViewHolder> BoundHolders => holders;

		public Adapter GetAdapter() => adapter;

		public void SetAdapter(Adapter value)
		{
			if (adapter != null)
				adapter.Detach(this);
			adapter = value;
			adapter?.Attach(this);
			// The whole list is bound at once, before this returns; an AndroidX RecyclerView
			// creates and binds holders later, during layout.
			Rebind();
		}

		public void SetLayoutManager(LayoutManager value)
		{
			layoutManager = value;
			if (value != null)
				value.RecyclerView = this;
		}

		public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;
		public void AddItemDecoration(ItemDecoration decor) => decorations.Add(decor);
		public void RemoveItemDecoration(ItemDecoration decor) => decorations.Remove(decor);
		public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);
		public void RemoveOnScrollListener(OnScrollListener listener) => scrollListeners.Remove(listener);
		public void ClearOnScrollListeners() => scrollListeners.Clear();

		public void ScrollToPosition(int position) => layoutManager?.ScrollToPosition(position);
		/// <summary>A smooth scroll settles on the position on the next frame (after the pending layout), then the list is idle.</summary>
		public void SmoothScrollToPosition(int position) => Post(() => {
			SetScrollState(ScrollStateSettling);
			ScrollToPosition(position);
			SetScrollState(ScrollStateIdle);
		});

		/// <summary>A finger drags the list and lets go: it settles on the position (the text screen's scroll).</summary>
		internal void Drag(int position)
		{
			SetScrollState(ScrollStateDragging);
			SmoothScrollToPosition(position);
		}

		/// <summary>
		/// Only the listeners hear of the scroll here; no content moves, and the first visible
		/// position stays as it was.
		/// </summary>
		public void ScrollBy(int x, int y)
		{
			foreach (var l in scrollListeners.ToArray())
				l.OnScrolled(this, x, y);
		}

		internal void SetScrollState(int state)
		{
			ScrollState = state;
			foreach (var l in scrollListeners.ToArray())
				l.OnScrollStateChanged(this, state);
		}

		/// <summary>
		/// The direction is ignored, so this is true whenever the layout manager allows the axis
		/// and one holder is bound; AndroidX also checks the scroll offset and the content size.
		/// </summary>
		public override bool CanScrollVertically(int direction) => layoutManager?.CanScrollVertically() == true && holders.Count > 0;
		public override bool CanScrollHorizontally(int direction) => layoutManager?.CanScrollHorizontally() == true && holders.Count > 0;
		readonly RecycledViewPool pool = new RecycledViewPool();
		public RecycledViewPool GetRecycledViewPool() => pool;

		public Android.Views.View FindChildViewUnder(float x, float y)
		{
			for (var i = ChildCount - 1; i >= 0; i--) {
				var child = GetChildAt(i);
				if (x >= child.Left + child.TranslationX && x <= child.Right + child.TranslationX && y >= child.Top + child.TranslationY && y <= child.Bottom + child.TranslationY)
					return child;
			}
			return null;
		}

		public partial class RecycledViewPool : Java.Lang.Object
		{
			readonly System.Collections.Generic.Dictionary<int, int> max = new System.Collections.Generic.Dictionary<int, int>();
			public void SetMaxRecycledViews(int viewType, int maxValue) => max[viewType] = maxValue;
			/// <summary>
			/// This stub holds no views, so Clear has nothing to drop and the maximums are only
			/// recorded.
			/// </summary>
			public void Clear() { }
		}

		/// <summary>
		/// Since every item is bound, any position in range gives a holder; AndroidX gives null for
		/// items not laid out.
		/// </summary>
		public ViewHolder FindViewHolderForAdapterPosition(int position) =>
			position >= 0 && position < holders.Count ? holders[position] : null;

		public ViewHolder FindViewHolderForLayoutPosition(int position) => FindViewHolderForAdapterPosition(position);

		public ViewHolder FindContainingViewHolder(View view)
		{
			for (var v = view; v != null; v = v.Parent as View)
				foreach (var h in holders)
					if (h.ItemView == v)
						return h;
			return null;
		}

		public ViewHolder GetChildViewHolder(View child) => FindContainingViewHolder(child);
		public int GetChildAdapterPosition(View child) => FindContainingViewHolder(child)?.AdapterPosition ?? NoPosition;

		/// <summary>
		/// Binds a holder for every item of the adapter, as if all were on screen; the holders bound
		/// before leave the list recycled by the adapter that bound them, as a real list recycles them.
		/// </summary>
		internal void Rebind()
		{
			foreach (var h in holders) {
				if (h.ItemView.Parent == this)
					RemoveView(h.ItemView);
				boundBy?.OnViewRecycled(h);
			}
			holders.Clear();
			boundBy = adapter;
			if (adapter == null)
				return;
			for (var position = 0; position < adapter.ItemCount; position++) {
				var holder = adapter.CreateViewHolder(this, adapter.GetItemViewType(position));
				holder.Position = position;
				adapter.OnBindViewHolder(holder, position);
				holders.Add(holder);
				if (holder.ItemView.Parent == null)
					AddView(holder.ItemView);
			}
		}

		public abstract partial class Adapter : Java.Lang.Object
		{
			readonly List<RecyclerView> attached = new List<RecyclerView>();

			protected Adapter() { }
			protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

			public abstract int ItemCount { get; }
			public virtual int GetItemViewType(int position) => 0;
			public virtual long GetItemId(int position) => NoPosition;
			public bool HasStableIds { get; set; }
			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder(ViewHolder holder, int position);
			public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
			public virtual void OnViewRecycled(Java.Lang.Object holder) { }
			public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
			public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
			public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
			public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }

			internal ViewHolder CreateViewHolder(ViewGroup parent, int viewType) => OnCreateViewHolder(parent, viewType);

			internal void Attach(RecyclerView view)
			{
				attached.Add(view);
				OnAttachedToRecyclerView(view);
			}

			internal void Detach(RecyclerView view)
			{
				attached.Remove(view);
				OnDetachedFromRecyclerView(view);
			}

			void Changed()
			{
				foreach (var view in attached.ToArray())
					view.Rebind();
			}

			/// <summary>
			/// Every notify call below rebinds the whole list and ignores positions and payloads,
			/// so each holder is recycled and created anew.
			/// </summary>
			public void NotifyDataSetChanged() => Changed();
			public void NotifyItemChanged(int position) => Changed();
			public void NotifyItemChanged(int position, Java.Lang.Object payload) => Changed();
			public void NotifyItemInserted(int position) => Changed();
			public void NotifyItemRemoved(int position) => Changed();
			public void NotifyItemMoved(int fromPosition, int toPosition) => Changed();
			public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed();
			public void NotifyItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => Changed();
			public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed();
			public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Changed();
		}

		public abstract partial class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder(View itemView) { ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null"); }
			protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

			public View ItemView { get; }
			internal int Position { get; set; } = NoPosition;
			public int AdapterPosition => Position;
			public int LayoutPosition => Position;
			public int BindingAdapterPosition => Position;
			public int AbsoluteAdapterPosition => Position;
			public int ItemViewType { get; internal set; }
			public bool IsRecyclable { get; private set; } = true;
			public void SetIsRecyclable(bool recyclable) => IsRecyclable = recyclable;
		}

		public abstract partial class LayoutManager : Java.Lang.Object
		{
			internal RecyclerView RecyclerView { get; set; }
			public virtual bool CanScrollVertically() => true;
			public virtual bool CanScrollHorizontally() => false;
			public virtual void ScrollToPosition(int position) { }
			public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;
			public int ChildCount => RecyclerView?.ChildCount ?? 0;
			public View GetChildAt(int index) => RecyclerView?.GetChildAt(index);
			public View FindViewByPosition(int position) => RecyclerView?.FindViewHolderForAdapterPosition(position)?.ItemView;
		}

		public abstract partial class ItemDecoration : Java.Lang.Object
		{
			public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
			public virtual void OnDraw(Canvas c, RecyclerView parent, State state) { }
			public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state) { }
		}

		public abstract partial class OnScrollListener : Java.Lang.Object
		{
			public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
			public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
		}

		public partial class State : Java.Lang.Object
		{
			public int ItemCount { get; internal set; }
		}
	}

	public partial class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0;
		public const int Vertical = 1;
		int firstVisible;

		public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
		public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }

		public int Orientation { get; set; }
		public bool ReverseLayout { get; set; }
		public override bool CanScrollVertically() => Orientation == Vertical;
		public override bool CanScrollHorizontally() => Orientation == Horizontal;
		/// <summary>
		/// Only the first visible position is recorded, clamped to the items: with 10 items, 15
		/// gives 9; with none, Max(0, -1) gives 0.
		/// </summary>
		public override void ScrollToPosition(int position) => firstVisible = Math.Max(0, Math.Min(position, ItemCount - 1));
		public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);
		public int GetPosition(Android.Views.View view) => RecyclerView?.GetChildAdapterPosition(view) ?? RecyclerView.NoPosition;
		public int FindFirstVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : firstVisible;
		public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();
		/// <summary>
		/// Always the last item while any exist, since every item counts as on screen in this stub.
		/// </summary>
		public int FindLastVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : ItemCount - 1;
		public int FindLastCompletelyVisibleItemPosition() => FindLastVisibleItemPosition();
	}

	public partial class PagerSnapHelper : Java.Lang.Object
	{
		/// <summary>
		/// Nothing is attached in this stub, so the list never snaps to a page.
		/// </summary>
		public void AttachToRecyclerView(RecyclerView recyclerView) { }
	}
}
