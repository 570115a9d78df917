/*
 * Lets the user pick named objects from a list passed in at navigation, narrow the list by search
 * text, and return the chosen ones. Prepare wraps each incoming item with its input position and
 * feeds the wrappers into one shared change stream. A search predicate filters that stream,
 * sorting by position restores the input order, and the result is bound to Items on the main
 * thread. In single-select mode a second subscription on the same stream deselects the other
 * items. Clear and Apply act on the full wrapper array, so items hidden by the search still count.
 */
using System;
using static System.Array;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Filter
{
    public class SelectItemPageViewModel :
        BasePageViewModel<SelectItemPageViewModelNavigationParameter, NavigationResult<INamedObject[]>>, ISearchableVm
    {
        private ReadOnlyObservableCollection<SelectableNamedItemVm> _items;
        /// <summary>
        /// Holds every wrapper whatever the current search, so Clear, Apply and the single-select
        /// reset go through this array rather than Items.
        /// </summary>
        private SelectableNamedItemVm[] _itemsSource;
        [Reactive] public bool IsSearchMode { get; set; }

        public SelectItemPageViewModel()
        {
            ClearCommand = this.CreateCommandFromAction(Clear);
            ApplyCommand = this.CreateCommandFromTask(Apply, debounceMs: 500);
            CancelSearchCommand = this.CreateCommandFromAction(CancelSearch);
        }

        public string Title { get; private set; }
        public string SearchPlaceholder { get; private set; }
        public ReadOnlyObservableCollection<SelectableNamedItemVm> Items => _items;
        public ReactiveCommand<Unit, Unit> ClearCommand { get; }
        public ReactiveCommand<Unit, Unit> ApplyCommand { get; }
        public ReactiveCommand<Unit, Unit> CancelSearchCommand { get; }
        [Reactive] public string SearchValue { get; set; }

        public override void Prepare(SelectItemPageViewModelNavigationParameter parameter)
        {
            Title = parameter.Title;
            SearchPlaceholder = parameter.SearchPlaceholder;
            // With no items, no pipelines are built and _itemsSource is left empty, so Clear and
            // Apply have nothing to iterate.
            if (parameter.Items.IsNullOrEmpty())
            {
                _itemsSource = Empty<SelectableNamedItemVm>();
                return;
            }

            // A null selection counts as nothing selected; Contains matches by the default
            // equality of the items.
            var selectedItems = parameter.SelectedItems ?? Empty<INamedObject>();
            
            // The counter grows inside the lambda and ToArray runs it once, so items A, B, C get
            // indexes 0, 1, 2.
            var sortIndex = 0;
            _itemsSource = parameter.Items
                .Select(a => new SelectableNamedItemVm(a, sortIndex++) {IsSelected = selectedItems.Contains(a)})
                .ToArray();
            
            // Emits a new predicate only after the text has been still for 300 ms and differs from
            // the last one. Trimming happens after the distinct check, so "ab" followed by "ab "
            // still builds a second predicate.
            var searchFilter = this.WhenAnyValue(vm => vm.SearchValue)
                .Throttle(TimeSpan.FromMilliseconds(300), RxApp.TaskpoolScheduler)
                .DistinctUntilChanged()
                .Select(a => a?.Trim())
                .Select(CreateSearchPredicate);
            
            // Publish lets the filter pipeline and the single-select subscription share one
            // source, and nothing flows until Connect.
            IConnectableObservable<IChangeSet<SelectableNamedItemVm>> dataObservable = _itemsSource
                .AsObservableChangeSet()
                .SubscribeOn(RxApp.TaskpoolScheduler)
                .ObserveOn(RxApp.TaskpoolScheduler)
                .Publish();

            if (!parameter.IsMultiSelect)
            {
                // Reacts only when an item's command leaves it selected, then deselects every
                // other wrapper by reference, so unselecting an item leaves the rest as they are.
                dataObservable
                    .MergeMany(a => a.SelectCommand)
                    .Select(a => a as SelectableNamedItemVm)
                    .Where(a => a?.IsSelected ?? false)
                    .Subscribe(item =>
                    {
                        _itemsSource.InvokeForEach(a => a.IsSelected = ReferenceEquals(a, item));
                    });
            }

            // Sorting by SortIndex keeps the filtered view in input order, and changes of more
            // than 25 items reach the bound collection as one reset.
            dataObservable
                .Filter(searchFilter)
                .Sort(SortExpressionComparer<SelectableNamedItemVm>.Ascending(i => i.SortIndex))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Bind(out _items, 25)
                .SubscribeWithErrorLogging()
                .DisposeWith(SubscriptionDisposables);

            // Blank text matches all items; otherwise "ap" matches "Apple" as a case-insensitive
            // substring of DisplayName.
            Func<SelectableItemVm, bool> CreateSearchPredicate(string filterValue)
            {
                return a => string.IsNullOrWhiteSpace(filterValue)
                            || a.DisplayName.Contains(filterValue, StringComparison.OrdinalIgnoreCase);
            }

            // Connecting last makes sure both subscriptions are attached before the items are
            // emitted.
            dataObservable
                .Connect()
                .DisposeWith(SubscriptionDisposables);
        }

        private void Clear()
        {
            _itemsSource.InvokeForEach(a => a.IsSelected = false);
        }

        private async Task Apply()
        {
            // Results come in input order and include selected items that the search currently
            // hides.
            var result = _itemsSource
                .Where(a => a.IsSelected)
                .Select(a => a.Item)
                .VerifyToArray();

            SetResult(new NavigationResult<INamedObject[]>(result));
            await CloseCommand.ExecuteAsync();
        }

        private void CancelSearch()
        {
            // A null value goes through the throttle and, after 300 ms, yields the match-all
            // predicate, which shows the full list again.
            SearchValue = null;
            IsSearchMode = false;
        }
    }
}
