/*
 * Holds a paged list of search-result items whose entries can be checked, and can add one
 * promotional banner item to it. The refresh command loads the first page through the supplied
 * loader delegate, and the load-more command appends later pages. The IsExecuting streams of both
 * commands drive IsLoadingMore and IsEnableObservable; IsEnableObservable emits nothing until
 * ConnectObservables is called. _lastItemPosition is shared by both load paths: refresh resets it,
 * load-more advances it, and it is the next start offset unless a start-position delegate is
 * given. Each added search item gets its check state from IsAllItemsChecked, plus a callback that
 * recomputes the selection flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Services.InAppCommunications;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Story.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    public class CarAdvertsViewModel : BaseViewModel
    {
        /// <summary>
        /// Load-more fires once the reported position is within this many items of the end of
        /// Items.
        /// </summary>
        private const int DefaultLoadMoreThreshold = 10;
        /// <summary>
        /// Value that CanLoadMore is set back to after each non-empty refresh, because load-more
        /// can switch CanLoadMore off after a short page.
        /// </summary>
        private readonly bool _canLoadMore;
        private readonly Func<ICollection<ISearchResultItemViewModel>, int> _getStartPositionFunction;
        private readonly Func<int, int, Task<IEnumerable<ISearchResultItemViewModel>>> _loadItemsFunction;
        private readonly int _pageSize;
        private readonly string _clickstreamVisibleItemType;
        /// <summary>
        /// Start offset for the next page when no start-position delegate was given; it counts
        /// loaded results, not banner items.
        /// </summary>
        private int _lastItemPosition;
        [Reactive] public bool IsEditing { get; private set; }
        [Reactive] public bool IsAnyItemChecked { get; private set; }
        [Reactive] public bool IsAllItemsChecked { get; private set; }
        [Reactive] public bool IsEmpty { get; private set; }
        [Reactive] public bool CanLoadMore { get; private set; }
        [ObservableAsProperty] public bool IsLoadingMore { get; }

        /// <summary>
        /// Page size 1 and no loader, so LoadItemsSafe returns an empty array: a refresh clears the
        /// given items, and load-more adds nothing.
        /// </summary>
        public CarAdvertsViewModel(IEnumerable<ISearchResultItemViewModel> items = null)
            : this(1, null, null)
        {
            if (items != null)
            {
                Items.ReplaceWith(items);
            }
        }

        public MvxThreadSafeObservableCollection<ISearchResultItemViewModel> Items { get; } = new MvxThreadSafeObservableCollection<ISearchResultItemViewModel>();
        public int LoadMoreThreshold { get; internal set; } = DefaultLoadMoreThreshold;

        public CarAdvertsViewModel(
            int pageSize,
            Func<int, int, Task<IEnumerable<ISearchResultItemViewModel>>> loadItemsFunction,
            Func<ICollection<ISearchResultItemViewModel>, int> getStartPositionFunction = null,
            IObservable<bool> isFirstAppearingObservable = null,
            bool canLoadMore = false,
            string clickstreamVisibleItemType = null,
            InAppCommunicationModel[] banners = null)
        {
            _pageSize = pageSize;
            _loadItemsFunction = loadItemsFunction;
            _getStartPositionFunction = getStartPositionFunction;
            CanLoadMore = _canLoadMore = canLoadMore;
            _clickstreamVisibleItemType = clickstreamVisibleItemType;
            Banners = banners;

            // DistinctUntilChanged re-evaluates the load-more command's can-execute state only
            // when CanLoadMore actually changes.
            var canLoadMoreChanges = this
                .WhenAnyValue(a => a.CanLoadMore)
                .DistinctUntilChanged();

            LoadMoreCommand = this.CreateCommandFromTask(LoadMoreItems, canLoadMoreChanges);
            RefreshCommand = this.CreateCommandFromTask(RefreshItems);
            EditingCommand = this.CreateCommandFromAction(ToggleEditing);
            SelectAllCommand = this.CreateCommandFromAction(SelectAll);

            // True only while neither command is running. Publish makes the stream connectable, so
            // subscribers get nothing until ConnectObservables.
            IsEnableObservable = RefreshCommand.IsExecuting
                .CombineLatest(LoadMoreCommand.IsExecuting, (a, b) => !a && !b)
                .Publish();

            LoadMoreCommand.IsExecuting
                .DistinctUntilChanged()
                .ToPropertyEx(this, vm => vm.IsLoadingMore)
                .DisposeWith(SubscriptionDisposables);

            if (isFirstAppearingObservable != null)
            {
                // Throttle lets only the last appearance signal within 200 ms start a refresh.
                // ObserveOn then invokes the command on the main thread.
                isFirstAppearingObservable
                    .Throttle(TimeSpan.FromMilliseconds(200))
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .ToSignal()
                    .InvokeCommand(RefreshCommand)
                    .DisposeWith(SubscriptionDisposables);
            }

            // IsEmpty follows the raw count, so a list holding only a banner is not empty.
            Items.WhenAnyValue(a => a.Count)
                .Subscribe(a => { IsEmpty = a == 0; })
                .DisposeWith(SubscriptionDisposables);
        }

        public InAppCommunicationModel[] Banners { get; set; }
        public SearchViewFeed ViewSearchFeed { get; set; }

        public ReactiveCommand<Unit, Unit> RefreshCommand { get; }
        public ReactiveCommand<Unit, Unit> LoadMoreCommand { get; }
        public ReactiveCommand<Unit, Unit> EditingCommand { get; }
        public ReactiveCommand<Unit, Unit> SelectAllCommand { get; }
        public IConnectableObservable<bool> IsEnableObservable { get; }

        public event Action StartLoadingEvent;
        public event Action BeforeAddingItems;
        public event Action<int, int> EndLoadingEvent;
        public event EventHandler<CarAdvertsItemsEventArgs> ItemsBecameVisible;

        /// <summary>
        /// Full reload from offset 0: selection flags are reset, editing mode is left, and then the
        /// first page replaces Items.
        /// </summary>
        private async Task LoadItems()
        {
            StartLoadingEvent?.Invoke();

            IsAnyItemChecked = false;
            IsAllItemsChecked = false;

            // The 200 ms pause happens only when editing mode was actually on before this reload.
            var isEditingChanged = IsEditing;
            IsEditing = false;

            if (isEditingChanged)
            {
                await Task.Delay(200);
            }

            var result = await LoadItemsSafe(0);

            // For a 20-item first page, the next load-more starts at 20. An empty result clears
            // the list and resets the offset but leaves CanLoadMore as it was.
            if (!result.IsNullOrEmpty())
            {
                _lastItemPosition = result.Length;
                SetItems(result, Items.ReplaceWith);
                InsertBannerItems();
                CanLoadMore = _canLoadMore;
            }
            else
            {
                Items.Clear();
                _lastItemPosition = 0;
            }

            // result is never null here, because LoadItemsSafe substitutes an empty array.
            EndLoadingEvent?.Invoke(0, result.Length);
        }

        /// <summary>
        /// Uses the first enabled banner only, and does nothing unless it has both positions and an
        /// account manager resolves.
        /// </summary>
        private void InsertBannerItems()
        {
            var banner = Banners?.FirstOrDefault(b => b.Enabled);
            if (banner == null || banner.BannerListingInBigItemPosition == null || banner.BannerListingInSmallItemPosition == null || BaseCompositionRoot.Container.Resolve<IAccountManager>() == null)
            {
                return;
            }

            var bigItemPosition = banner.BannerListingInBigItemPosition.Value;
            var smallItemPosition = banner.BannerListingInSmallItemPosition.Value;
            var itemsCount = Items.Count;
            // Blocked items are counted separately, and the current feed style selects which
            // configured position applies.
            var adultItemsCount = Items.OfType<SearchResultItemViewModel>().Count(item => item.IsBlocked);
            var isCurrentViewForAdults = ViewSearchFeed == SearchViewFeed.Big;

            // Arms are tried in order, and configured positions are 1-based. Big feed, no blocked
            // items, 30 items, big position 5 gives index 4. The same case with 3 blocked items
            // gives 3+5-1=7. With only 2 items and no blocked ones, the banner goes at the end
            // (index 2). A result of 0 means no banner.
            var position = isCurrentViewForAdults switch
            {
                true when adultItemsCount == 0 && itemsCount >= bigItemPosition => bigItemPosition - 1,
                false when adultItemsCount == 0 && itemsCount >= smallItemPosition => smallItemPosition - 1,
                true when adultItemsCount == 0 && itemsCount > 0 => itemsCount,
                true when adultItemsCount > 0 && itemsCount >= bigItemPosition => adultItemsCount + bigItemPosition - 1,
                false when adultItemsCount == 0 && itemsCount > 0 => itemsCount,
                false when adultItemsCount > 0 && itemsCount >= smallItemPosition => smallItemPosition - 1,
                _ when adultItemsCount > 0 && itemsCount > 0 => adultItemsCount + 1,
                _ => 0
            };

            if (position == 0)
            {
                return;
            }

            // Math.Min keeps the index within the list: blocked count 3 in a 3-item list gives
            // 3+1=4, which is clamped to 3.
            Items.Insert(Math.Min(position, itemsCount), new BannerItemViewModel(banner, isCurrentViewForAdults, RemoveBannerItems, _clickstreamVisibleItemType));
        }

        /// <summary>
        /// Close callback handed to the banner item. It marks the banner viewed, disables its model
        /// so that later refreshes skip it, sends a close event and removes the item.
        /// </summary>
        private void RemoveBannerItems(BannerItemViewModel banner)
        {
            var inAppCommunication = Banners?.FirstOrDefault(a => a == banner.Banner);

            if (inAppCommunication == null)
            {
                return;
            }

            BaseCompositionRoot.Container.Resolve<IInAppCommunicationsService>()
                ?.SetViewed(banner.Banner, true);
            inAppCommunication.Enabled = false;
            Banners?.Update(item => item = inAppCommunication);
            ClickstreamProvider.Instance.Send(new LorvitraItemFeedBannerClickV1("close", banner.Banner.Id, _clickstreamVisibleItemType));
            Items.Remove(banner);
        }

        /// <summary>
        /// Never returns null: a missing loader or a null result both become an empty array.
        /// Exceptions from the loader are not caught here.
        /// </summary>
        private async Task<ISearchResultItemViewModel[]> LoadItemsSafe(int start)
        {
            ISearchResultItemViewModel[] items = null;
            if (_loadItemsFunction != null)
            {
                items = (await _loadItemsFunction(start, _pageSize))?.ToArray();
            }
            return items ?? Array.Empty<ISearchResultItemViewModel>();
        }

        private async Task LoadMoreItems()
        {
            StartLoadingEvent?.Invoke();

            // The start-position delegate sees the current Items, banner included; otherwise the
            // stored offset is used.
            var start = _getStartPositionFunction?.Invoke(Items) ?? _lastItemPosition;
            var newItems = await LoadItemsSafe(start);

            // An empty page changes neither CanLoadMore nor the offset. A page shorter than
            // _pageSize disables further load-more, which also turns off the command's
            // can-execute.
            if (!newItems.IsNullOrEmpty())
            {
                CanLoadMore = newItems.Length >= _pageSize;
                // The banner is left out of this count, so the offset follows the loaded result
                // count.
                _lastItemPosition = Items.Count(a => a is not BannerItemViewModel) + newItems.Length;
                // Example: 21 entries including a banner, plus 10 new results, give 20+10=30 as
                // the next offset.
                SetItems(newItems, Items.AddRange);
            }

            EndLoadingEvent?.Invoke(start, newItems.Length);
        }

        /// <summary>
        /// setter is either ReplaceWith (refresh) or AddRange (load-more). BeforeAddingItems fires
        /// before the new items are prepared.
        /// </summary>
        private void SetItems(
            IEnumerable<ISearchResultItemViewModel> items,
            Action<IEnumerable<ISearchResultItemViewModel>> setter)
        {
            BeforeAddingItems?.Invoke();
            // Check state and callback are set before insertion, so new items match an active
            // select-all.
            SetUpChecked(items);
            setter(items);
        }

        private Task RefreshItems() => LoadItems();

        /// <summary>
        /// Entering editing mode keeps the checks; leaving it unchecks every search item. Banner
        /// items are ignored.
        /// </summary>
        private void ToggleEditing()
        {
            IsEditing = !IsEditing;
            if (IsEditing)
            {
                return;
            }

            foreach (var item in Items)
            {
                if (item is SearchResultItemViewModel adsItem)
                {
                    adsItem.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Callback assigned to each search item. IsAllItemsChecked needs at least one checked
        /// item, so a list with no search items never counts as all checked.
        /// </summary>
        private void CheckCheckedItems(SearchResultItemViewModel item)
        {
            IsAnyItemChecked = item.IsChecked || Items.Any(a => a is SearchResultItemViewModel { IsChecked: true });
            IsAllItemsChecked = IsAnyItemChecked && Items.OfType<SearchResultItemViewModel>().All(a => a.IsChecked);
        }

        /// <summary>
        /// Toggles against the current IsAllItemsChecked: everything is checked unless all items
        /// already are. The flags themselves are updated only through the items' callbacks.
        /// </summary>
        private void SelectAll()
        {
            var isAllItemsChecked = !IsAllItemsChecked;
            foreach (var item in Items)
            {
                if (item is SearchResultItemViewModel adsItem)
                {
                    adsItem.IsChecked = isAllItemsChecked;
                }
            }
        }

        /// <summary>
        /// New items copy the select-all state, so a page appended while all items are checked
        /// arrives checked.
        /// </summary>
        private void SetUpChecked(IEnumerable<ISearchResultItemViewModel> items)
        {
            var isCheckedAllItems = IsAllItemsChecked;
            foreach (var item in items)
            {
                if (item is SearchResultItemViewModel adsItem)
                {
                    adsItem.IsChecked = isCheckedAllItems;
                    adsItem.CheckedCommand = CheckCheckedItems;
                }
            }
        }

        public void InvokeRefresh() => RefreshCommand.InvokeCommand();
        public void InvokeEditing() => EditingCommand.InvokeCommand();

        /// <summary>
        /// With a threshold of 10 and 25 items, positions 15 to 24 trigger a load; lists of 10 or
        /// fewer never do. A ReactiveCommand's CanExecute is false while it runs, which prevents
        /// overlapping loads.
        /// </summary>
        public void TryLoadMore(int position)
        {
            if (Items.Count > LoadMoreThreshold &&
                position >= Items.Count - LoadMoreThreshold &&
                CanLoadMore &&
                LoadMoreCommand is ICommand command && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        /// <summary>
        /// Positions index Items directly, banners included; out-of-range positions are ignored.
        /// </summary>
        public void ReportItemDisplayed(int position)
        {
            if (position < 0 || position >= Items.Count)
            {
                return;
            }

            ReportItemDisplayed(Items[position]);
        }

        public void ReportItemDisplayed(ISearchResultItemViewModel item)
        {
            if (item == null)
            {
                return;
            }

            // Events are sent only when a visible-item type was supplied: search items report an
            // advert view with their filter ids, banners report a banner view, and other item
            // types send nothing.
            var isEmptyWhereItemsVisible = string.IsNullOrEmpty(_clickstreamVisibleItemType);
            if (!isEmptyWhereItemsVisible && item is SearchResultItemViewModel searchResultItemViewModel)
            {
                ClickstreamProvider.Instance.Send(new LorvitraSearchAdvertViewV0(searchResultItemViewModel.Id, searchResultItemViewModel.FilterIds?.ToArray(), _clickstreamVisibleItemType));
                return;
            }

            if (!isEmptyWhereItemsVisible && item is BannerItemViewModel bannerItemViewModel)
            {
                ClickstreamProvider.Instance.Send(new LorvitraItemFeedBannerViewV0(bannerItemViewModel.Banner.Id, _clickstreamVisibleItemType ?? string.Empty));
            }
        }

        public void ReportItemBecameVisible(SearchResultItemViewModel item)
        {
            if (item == null)
            {
                return;
            }

            ItemsBecameVisible?.Invoke(this, new CarAdvertsItemsEventArgs(item));
        }

        /// <summary>
        /// Out-of-range positions are ignored, as in ReportItemDisplayed.
        /// </summary>
        public void ReportItemBecameVisible(int position)
        {
            if (position < 0 || position >= Items.Count)
            {
                return;
            }

            ItemsBecameVisible?.Invoke(this, new CarAdvertsItemsEventArgs(Items[position]));
        }

        /// <summary>
        /// The range is inclusive: 2 to 4 yields three items. Skip and Take tolerate an end past
        /// the list, and the query is deferred, so it reads Items when a handler enumerates it.
        /// </summary>
        public void ReportItemsBecameVisible(int startPosition, int endPosition)
        {
            if (startPosition > endPosition || startPosition < 0 || endPosition < 0)
            {
                return;
            }

            ItemsBecameVisible?.Invoke(this, new CarAdvertsItemsEventArgs(Items.Skip(startPosition).Take(endPosition - startPosition + 1)));
        }

        /// <summary>
        /// Must be called for IsEnableObservable to start emitting.
        /// </summary>
        public void ConnectObservables() => IsEnableObservable.Connect();

        /// <summary>
        /// After removal, whatever moved into the vacated index is checked. A banner there is
        /// dropped if it is now first, or if only blocked items precede it (for example, 2 blocked
        /// items and the banner at index 2).
        /// </summary>
        public void RemoveItem(SearchResultItemViewModel item)
        {
            var position = Items.IndexOf(item);
            Items.Remove(item);

            if (Banners == null || Items.Count == 0 || position < 0 || position >= Items.Count)
            {
                return;
            }

            var newItem = Items[position];
            if (newItem is BannerItemViewModel bannerItemViewModel)
            {
                var countAdultItems = Items.OfType<SearchResultItemViewModel>().Count(i => i.IsBlocked);
                if (position == 0 || countAdultItems == position)
                {
                    Items.Remove(bannerItemViewModel);
                }
            }
        }

        /// <summary>
        /// Drops a banner that sits at the head of the list, only when banner data exists.
        /// </summary>
        public void RemoveBannerIfOnlyOne()
        {
            if (this is { Banners: not null } && Items.FirstOrDefault() is BannerItemViewModel bannerItemViewModel)
            {
                Items.Remove(bannerItemViewModel);
            }
        }

        /// <summary>
        /// The loading-related handlers are detached after the base disposal.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            StartLoadingEvent = null;
            EndLoadingEvent = null;
            BeforeAddingItems = null;
        }
    }

    /// <summary>
    /// Carries the items reported as visible; the single-item constructor stores null, not an empty
    /// sequence, for a null item.
    /// </summary>
    public class CarAdvertsItemsEventArgs : EventArgs
    {
        public IEnumerable<ISearchResultItemViewModel> Items { get; }

        public CarAdvertsItemsEventArgs(IEnumerable<ISearchResultItemViewModel> items)
        {
            Items = items;
        }

        public CarAdvertsItemsEventArgs(ISearchResultItemViewModel item) =>
            Items = item != null ? new[] { item } : null;
    }
}
