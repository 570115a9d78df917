/*
 * Adapts a search-result collection for a RecyclerView, placing an optional header view before the
 * items and an optional footer view after them. The adapter position is the data position plus one
 * when a header exists, and GetViewPosition and GetDataPosition convert between the two. When the
 * collection raises change events, the adapter turns them into RecyclerView notifications, posting
 * them to the main looper if they arrive on another thread. Changing BigItem or either
 * show-when-empty flag forces a full rebind, while IsEditing is pushed straight into the live
 * holders. Binding and attaching data holders feeds the view model through TryLoadMore and
 * ReportItemDisplayed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Story.Items;
using Galralio.Droid.Extensions;
using Galralio.Droid.Views.Controls.CarAdverts.Holders;
using Serilog;
using AView = Android.Views.View;

namespace Galralio.Droid.Views.Controls.CarAdverts
{
    public class CarAdvertsListViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Carries the item view that has just been attached to the window.
        /// </summary>
        public class ItemViewDisplayedEventArgs : EventArgs
        {
            public AView View { get; }

            public ItemViewDisplayedEventArgs(AView view)
                => View = view;
        }

        /// <summary>
        /// The int values of these members are what GetItemViewType returns and what
        /// OnCreateViewHolder switches on.
        /// </summary>
        public enum ViewType
        {
            Header,
            NewBigItem,
            NewSmallItem,
            BannerItem,
            Footer
        }

        private readonly CarAdvertsListView _listView;
        private readonly RecyclerView _recyclerView;

        /// <summary>
        /// These frames are the header's and footer's parents inside the list, so the header and
        /// footer views can be swapped without creating new holders.
        /// </summary>
        private FrameLayout _headerFrameLayout;
        private FrameLayout _footerFrameLayout;

        private CarAdvertsViewModel _carAdverts;
        private IEnumerable<ISearchResultItemViewModel> _itemsSource;

        private AView _header;
        private AView _footer;

        private bool _showHeaderWhenEmpty;
        private bool _showFooterWhenEmpty;

        private bool _bigItem = true;
        private bool _isEditing;

        /// <summary>
        /// Bound to the main looper, so collection changes raised on other threads are replayed on
        /// the UI thread.
        /// </summary>
        private readonly Handler _handler = new(Looper.MainLooper);

        public CarAdvertsListViewAdapter(CarAdvertsListView listView, RecyclerView recyclerView)
        {
            _listView = listView;
            _recyclerView = recyclerView;
        }

        public event EventHandler<ItemViewDisplayedEventArgs> ItemViewDisplayed;

        public CarAdvertsViewModel CarAdverts
        {
            get => _carAdverts;
            set => SetCarAdverts(value);
        }

        public bool BigItem
        {
            get => _bigItem;
            set => SetBigItem(value);
        }

        public AView Header
        {
            get => _header;
            set => SetHeader(value);
        }

        public AView Footer
        {
            get => _footer;
            set => SetFooter(value);
        }

        public bool ShowHeaderWhenEmpty
        {
            get => _showHeaderWhenEmpty;
            set => SetShowHeaderWhenEmpty(value);
        }

        public bool ShowFooterWhenEmpty
        {
            get => _showFooterWhenEmpty;
            set => SetShowFooterWhenEmpty(value);
        }

        public IEnumerable<ISearchResultItemViewModel> ItemsSource
        {
            get => _itemsSource;
            private set => SetItemsSource(value);
        }

        public bool IsEditing
        {
            get => _isEditing;
            set => SetIsEditing(value);
        }

        public bool HasHeader => _header != null;
        public bool HasFooter => _footer != null;

        /// <summary>
        /// With items, the header and footer count whenever they are set; with no items, each
        /// counts only if its show-when-empty flag is on. For example, 3 items with a header and a
        /// footer give 5, while 0 items with a header shown when empty and a footer not shown give
        /// 1.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                var baseCount = _itemsSource?.Count() ?? 0;
                if (baseCount > 0)
                    return baseCount + (HasHeader ? 1 : 0) + (HasFooter ? 1 : 0);

                if (HasHeader && ShowHeaderWhenEmpty) ++baseCount;
                if (HasFooter && ShowFooterWhenEmpty) ++baseCount;

                return baseCount;
            }
        }

        /// <summary>
        /// Header and footer are checked first, so the data lookup only runs for item positions. A
        /// banner gets its own type, and a blocked SearchResultItemViewModel is always small, even
        /// when BigItem is on.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (IsHeaderPosition(position))
                return (int) ViewType.Header;

            if (IsFooterPosition(position))
                return (int) ViewType.Footer;

            position = GetDataPosition(position);
            var item = _itemsSource?.ElementAt(position);

            if (item is BannerItemViewModel)
                return (int) ViewType.BannerItem;

            if (BigItem && item is not SearchResultItemViewModel {IsBlocked: true})
                return (int) ViewType.NewBigItem;

            return (int) ViewType.NewSmallItem;
        }

        /// <summary>
        /// Header and footer holders have nothing to bind. Every bound data position is passed to
        /// TryLoadMore, so binding items as the user scrolls is what lets the view model page in
        /// more data.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (IsHeaderPosition(position) || IsFooterPosition(position))
                return;

            position = GetDataPosition(position);
            var item = _itemsSource?.ElementAt(position);
            if (item != null)
                (holder as BaseViewHolder)?.UpdateData(item);
            CarAdverts?.TryLoadMore(position);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            (holder as BaseViewHolder)?.ResetData();
        }

        /// <summary>
        /// The header and footer cases first empty the old frame, because an Android view can have
        /// only one parent and AddView would fail if the header were still inside the previous
        /// frame. The layout parameters (-1, -2) are MATCH_PARENT width and WRAP_CONTENT height.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case (int) ViewType.Header:
                    ResetHeader();
                    _headerFrameLayout = new FrameLayout(parent.Context) {LayoutParameters = new(-1, -2)};
                    UpdateHeader();
                    return new CarAdvertHeaderViewHolder(_headerFrameLayout);

                case (int) ViewType.Footer:
                    ResetFooter();
                    _footerFrameLayout = new FrameLayout(parent.Context) {LayoutParameters = new(-1, -2)};
                    UpdateFooter();
                    return new CarAdvertFooterViewHolder(_footerFrameLayout);

                case (int) ViewType.NewSmallItem:
                    return InflateHolder(parent, Resource.Layout.card_car_verticalcell_layout,
                        v => new CarAdvertNewSmallViewHolder(v));

                case (int) ViewType.NewBigItem:
                    return InflateHolder(parent, Resource.Layout.card_carbig_verticalcell_layout,
                        v => new CarAdvertNewBigViewHolder(v));

                case (int) ViewType.BannerItem:
                    var bannerView = new BannerView(parent.Context);
                    return new CarAdvertBannerViewHolder(bannerView);

                default:
                    throw new Exception($"Unknown CarAdverts ViewHolder ViewType {viewType}");
            }
        }

        /// <summary>
        /// Only data holders pass these checks, because the header and footer holders do not derive
        /// from BaseViewHolder. The editing state is applied without animation because the view is
        /// only now appearing.
        /// </summary>
        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);
            if (holder is not BaseViewHolder viewHolder)
                return;

            if (viewHolder.ItemView is not { } view)
                return;

            if (view.Parent is not RecyclerView recyclerView)
                return;

            var adapterPosition = recyclerView.GetChildAdapterPosition(view);
            var dataPosition = GetDataPosition(adapterPosition);

            ItemViewDisplayed?.Invoke(this, new (view));
            CarAdverts?.ReportItemDisplayed(dataPosition);
            SetIsEditing(viewHolder, IsEditing, false);
        }

        public bool IsHeaderPosition(int position)
        {
            return HasHeader && position == 0;
        }

        public bool IsFooterPosition(int position)
        {
            // The footer is always the last adapter position, so this depends on ItemCount,
            // including the empty-list rules.
            return HasFooter && position == ItemCount - 1;
        }

        /// <summary>
        /// Turns a data index into an adapter position, for example data 0 becomes position 1 when
        /// a header exists.
        /// </summary>
        public int GetViewPosition(int position)
        {
            return position + (HasHeader ? 1 : 0);
        }

        public int GetDataPosition(int position)
        {
            return position - (HasHeader ? 1 : 0);
        }

        /// <summary>
        /// Uses reference equality, so assigning the same view model again does not resubscribe or
        /// rebind.
        /// </summary>
        private void SetCarAdverts(CarAdvertsViewModel value)
        {
            if (_carAdverts == value)
                return;

            _carAdverts = value;
            ItemsSource = _carAdverts?.Items;
        }

        private void SetBigItem(bool value)
        {
            if (_bigItem == value)
                return;

            _bigItem = value;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Only the content of the existing header frame is swapped, and no adapter notification is
        /// sent here.
        /// </summary>
        private void SetHeader(AView value)
        {
            if (_header == value)
                return;

            _header = value;
            ResetHeader();
            UpdateHeader();
        }

        private void SetFooter(AView value)
        {
            if (_footer == value)
                return;

            _footer = value;
            ResetFooter();
            UpdateFooter();
        }

        private void ResetHeader()
        {
            _headerFrameLayout?.RemoveAllViews();
        }

        private void ResetFooter()
        {
            _footerFrameLayout?.RemoveAllViews();
        }

        private void UpdateHeader()
        {
            if (_header != null)
                _headerFrameLayout?.AddView(_header);
        }

        private void UpdateFooter()
        {
            if (_footer != null)
                _footerFrameLayout?.AddView(_footer);
        }

        private void SetShowHeaderWhenEmpty(bool value)
        {
            if (_showHeaderWhenEmpty == value)
                return;

            _showHeaderWhenEmpty = value;
            NotifyDataSetChanged();
        }

        private void SetShowFooterWhenEmpty(bool value)
        {
            if (_showFooterWhenEmpty == value)
                return;

            _showFooterWhenEmpty = value;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Unsubscribing from the old collection first means only the current source can trigger
        /// notifications, and the full refresh rebuilds the list for the new items.
        /// </summary>
        private void SetItemsSource(IEnumerable<ISearchResultItemViewModel> value)
        {
            if (_itemsSource is INotifyCollectionChanged oldValue)
                oldValue.CollectionChanged -= CollectionChanged;

            if (value is INotifyCollectionChanged newValue)
                newValue.CollectionChanged += CollectionChanged;

            _itemsSource = value;

            NotifyDataSetChanged();
        }

        /// <summary>
        /// Only holders that implement ICarAdvertEditingViewHolder react, and they animate the
        /// change because they are already on screen.
        /// </summary>
        private void SetIsEditing(bool value)
        {
            if (_isEditing == value)
                return;

            _isEditing = value;
            _listView.ForEachViewHolder(holder => SetIsEditing(holder, value, true));
        }

        private static void SetIsEditing(RecyclerView.ViewHolder holder, bool value, bool animated)
        {
            if (holder is ICarAdvertEditingViewHolder editingHolder)
                editingHolder.SetIsEditing(value, animated);
        }

        /// <summary>
        /// The local function reads _itemsSource when it runs, so a posted call sees the collection
        /// as it is at that moment and not as it was when the event was raised.
        /// </summary>
        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs ev)
        {
            void NotifyViewChanged()
            {
                if (ev == null!)
                {
                    NotifyDataSetChanged();
                    return;
                }

                switch (ev.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        // Adding to an empty list may change whether header and footer are
                        // counted, so a range insertion would not describe it correctly.
                        if (_itemsSource.Count() == ev.NewItems.Count)
                            NotifyDataSetChanged();
                        else
                            NotifyItemRangeInserted(GetViewPosition(ev.NewStartingIndex),
                                ev.NewItems.Count);

                        // Items inserted at index 0 while the list is at the top would otherwise
                        // appear above the visible area, so the list scrolls back to show them.
                        if (_listView.IsOnTop && ev.NewStartingIndex == 0)
                            _listView.ScrollToTop();

                        break;

                    case NotifyCollectionChangedAction.Remove:
                        // Removing the last item may stop the header and footer from being
                        // counted, so a range removal would not match the new ItemCount.
                        if (_itemsSource.IsNullOrEmpty())
                            NotifyDataSetChanged();
                        else
                            NotifyItemRangeRemoved(GetViewPosition(ev.OldStartingIndex),
                                ev.OldItems.Count);
                        break;

                    case NotifyCollectionChangedAction.Move:
                        // Each moved item is reported on its own, and both indexes are shifted
                        // past the header.
                        for (var i = 0; i < ev.NewItems.Count; i++)
                        {
                            NotifyItemMoved(GetViewPosition(ev.OldStartingIndex + i),
                                GetViewPosition(ev.NewStartingIndex + i));
                        }

                        break;

                    case NotifyCollectionChangedAction.Replace:
                        NotifyItemRangeChanged(GetViewPosition(ev.NewStartingIndex),
                            ev.NewItems.Count);
                        break;

                    // A reset can replace everything, so the list goes back to the top before the
                    // full rebind.
                    case NotifyCollectionChangedAction.Reset:
                        _listView.ScrollToTop();
                        NotifyDataSetChanged();
                        break;
                }
            }

            if (Looper.MyLooper() == Looper.MainLooper)
                NotifyViewChanged();
            else
                _handler.Post(NotifyViewChanged);
        }

        /// <summary>
        /// Inflating with attachToRoot false applies the parent's layout parameters but leaves
        /// attaching the view to the RecyclerView.
        /// </summary>
        private static RecyclerView.ViewHolder InflateHolder(ViewGroup parent, int id,
            Func<AView, CarAdvertBaseViewHolder> holderCreator)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
            return holderCreator(view);
        }
    }
}
