/*
 * Runs a backdrop list where the user picks one or several items, with optional search and
 * select-all. UpdateData builds item view models from the parameter and keeps them as the full
 * list, while Items holds the search-filtered subset. In single selection a tap closes with that
 * item. In multiple selection, taps adjust a running checked count that drives IsSelectAll, and
 * Apply closes with every checked item. Each close goes through SetResult followed by Hide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.SelectionList;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.SelectionList.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.SelectionList
{
    public class SelectionListBackdropNewPageViewModel : BaseOverlayVm<SelectionListPageNavigationParameter, SelectionListPageNavigationResult>, ISelectionListViewModel
    {
        /// <summary>
        /// The full, unfiltered set of items. Selection, select-all and Apply all work on this
        /// list, never on the filtered Items.
        /// </summary>
        private IEnumerable<SelectionListItemViewModel> _commonList;
        /// <summary>
        /// Kept in step by OnSelectItem and SetAllChecked, so IsSelectAll can be updated without
        /// rescanning the list.
        /// </summary>
        private int _countSelected;
        /// <summary>
        /// When set, choosing select-all closes the backdrop at once with an empty array.
        /// </summary>
        private bool _isCloseWithEmptyBySetAll;

        [Reactive]
        public bool IsSelectAll { get; set; }

        [Reactive]
        public string SearchText { get; set; }

        public string Title { get; private set; }
        public bool IsMultipileSelection { get; private set; }
        public bool IsSetAllSectionAvailable => IsMultipileSelection || _isCloseWithEmptyBySetAll;
        public bool IsSearchEnabled { get; private set; }
        public string SelectAllText { get; private set; }

        public bool IsSmallBackDrop { get; private set; }
        public MvxObservableCollection<SelectionListItemViewModel> Items { get; }
        public ReactiveCommand<bool, Unit> SetAllCommand { get; }
        public ReactiveCommand<Unit, Unit> ApplyCommand { get; }
        public ReactiveCommand<Unit, Unit> ClearSearchTextCommand { get; }

        public SelectionListBackdropNewPageViewModel()
        {
            SetAllCommand = ReactiveCommand.Create<bool>(SetAllChecked);
            ApplyCommand = ReactiveCommand.Create(Apply);
            ClearSearchTextCommand = ReactiveCommand.Create(() => { SearchText = string.Empty; });
            Items = new MvxObservableCollection<SelectionListItemViewModel>();

            // Skip(1) drops the initial value. The 250 ms throttle waits for typing to pause, and
            // DistinctUntilChanged ignores a text that did not change.
            this.WhenAnyValue(vm => vm.SearchText)
                .Skip(1)
                .Throttle(TimeSpan.FromMilliseconds(250))
                .DistinctUntilChanged()
                .Subscribe(_ => OnSearchTextChanged())
                .DisposeWith(SubscriptionDisposables);
        }

        public override void UpdateData(SelectionListPageNavigationParameter parameter)
        {
            Title = parameter.Title;
            IsMultipileSelection = parameter.IsMultipileSelection;
            IsSearchEnabled = parameter.IsSearchEnabled;
            _isCloseWithEmptyBySetAll = parameter.IsCloseWithEmptyBySetAll;
            SelectAllText = parameter.SelectAllText;

            _commonList = parameter.Items.Select(item => new SelectionListItemViewModel(item, OnSelectItem, IsMultipileSelection)).ToArray();
            Items.ReplaceWith(_commonList);
            // A list of fewer than 15 items uses the small backdrop.
            IsSmallBackDrop = Items.Count < 15;

            _countSelected = Items.Count(item => item.IsChecked);
            // With an empty list, 0 equals 0, so IsSelectAll starts as true.
            IsSelectAll = _countSelected == Items.Count;
        }

        private void OnSearchTextChanged()
        {
            // Matching ignores case because both sides are lowercased. Blank text shows the full
            // list, and items with a blank name never match a search.
            var lowerSearchText = SearchText?.ToLower();
            var res = lowerSearchText.IsNotNullOrWhiteSpace()
                ? _commonList.Where(item => item.Name.IsNotNullOrWhiteSpace() && item.Name.ToLower().Contains(lowerSearchText))
                : _commonList;
            Items.ReplaceWith(res);
        }

        private void SetAllChecked(bool isSet)
        {
            if (_isCloseWithEmptyBySetAll && isSet)
            {
                CloseWithParameter(Array.Empty<SelectionListItemDto>());
                return;
            }

            // Traced values: isSet true with IsSelectAll false gives true. isSet true with
            // IsSelectAll true gives false, so a second tap clears all items. isSet false always
            // gives false.
            IsSelectAll = (isSet ^ IsSelectAll) && isSet;

            // Covers all items, not just the filtered view. Setting IsChecked here does not invoke
            // OnSelectItem, so _countSelected is recomputed afterwards.
            foreach (var item in _commonList)
            {
                item.IsChecked = IsSelectAll;
            }
            _countSelected = IsSelectAll ? _commonList.Count() : 0;
        }

        private void OnSelectItem(SelectionListItemViewModel item)
        {
            if (IsMultipileSelection)
            {
                // The item has already toggled itself, so a checked item adds one and an unchecked
                // item subtracts one.
                _countSelected += item.IsChecked ? 1 : -1;
                IsSelectAll = _countSelected == _commonList.Count();

                return;
            }

            // In single selection the backdrop closes with the tapped item, whatever its checked
            // state is after the toggle.
            CloseWithParameter(new[] { item.Model });
        }

        private void Apply()
        {
            // Taken from the full list, so checked items hidden by the current search are still
            // returned.
            CloseWithParameter(_commonList.Where(item => item.IsChecked).Select(item => item.Model).ToArray());
        }

        private void CloseWithParameter(SelectionListItemDto[] parameter)
        {
            SetResult(new SelectionListPageNavigationResult { Items = parameter });
            Hide();
        }
    }
}
