/*
 * Shows a list of items in an overlay, lets the user tick one or several, and returns the ticked
 * items as the navigation result when Apply is pressed. UpdateData builds the item view models
 * from the navigation parameter and restores the earlier selection by Id. When the page is opened
 * from a filter, each selection change reruns the filter's count command against the page's
 * current ticks, and the apply label follows that count. The filter's own selection is put back
 * after each count, so it changes only through the result.
 */
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Common.Filters;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;

namespace Galralio.Core.ViewModels.Input
{
    public class ItemsPageViewModel : BaseOverlayVm<ItemsPageViewModelNavigationParameter, ItemsPageViewModelNavigationResult>
    {
        #region Fields

        /// <summary>
        /// Set from the parameter; when true, ticking an item clears the one held in _lastSelected.
        /// </summary>
        private bool _isOnlyOneCanBeSelected = false;
        /// <summary>
        /// Turned on by UpdateData and off by ApplyAsync; while false,
        /// UpdateFilterActionsViewModelAsync does nothing.
        /// </summary>
        private bool _needUpdateFilterOnSelection = false;
        /// <summary>
        /// The currently ticked item in single-choice mode, or null.
        /// </summary>
        private SelectableItemVm<INameList> _lastSelected;
        private ConstantModelItemsFilterItemViewModel _constantModelItemsFilterItemViewModel;

        #endregion

        #region Properties

        public IReactiveCommand ApplyCommand { get; }
        public string Title { get; private set; }
        public string EmptyStateMessage { get; private set; }
        public bool IsEmptyState { get; private set; }
        [Reactive] public bool UseRadioButton { get; private set; }
        public MvxThreadSafeObservableCollection<SelectableItemVm<INameList>> Items { get; }
        [Reactive] public FilterActionsViewModel FilterActionsViewModel { get; private set; }
        [Reactive] public string ApplyText { get; private set; }

        #endregion

        #region Constructor

        public ItemsPageViewModel()
        {
            Items = new MvxThreadSafeObservableCollection<SelectableItemVm<INameList>>();

            ApplyCommand = this.CreateCommandFromTask(ApplyAsync);
        }

        #endregion

        #region Overrides

        public override void UpdateData(ItemsPageViewModelNavigationParameter parameter)
        {
            // A null parameter leaves the page as it was.
            if (parameter == null) return;

            _needUpdateFilterOnSelection = true;

            _constantModelItemsFilterItemViewModel = parameter.ConstantModelItemsFilterItemViewModel;
            FilterActionsViewModel = _constantModelItemsFilterItemViewModel?.FilterActionsViewModel;
            // Without a filter the button keeps a fixed label; with one it is relabelled from the
            // ad count string each time that string changes.
            ApplyText = FilterActionsViewModel == null ? "Применить" : "Показать";

            FilterActionsViewModel?.ShowActionViewModel?
                .WhenAnyValue(a => a.CountOfAdsString)
                .Subscribe((_) =>
                {
                    ApplyText = ConstUtils.GetApplyText(FilterActionsViewModel);
                })
                .DisposeWith(SubscriptionDisposables);

            // The result starts as the incoming selection, or an empty array when none was passed,
            // and holds that until ApplyAsync sets a new one.
            Result = new ItemsPageViewModelNavigationResult
            {
                SelectedItems = parameter.SelectedItems ?? Array.Empty<ConstantModelDto>()
            };

            _isOnlyOneCanBeSelected = parameter.IsOnlyOneCanBeSelected;
            UseRadioButton = parameter.UseRadioButton;
            Title = parameter.Title;
            EmptyStateMessage = parameter.EmptyStateMessage;

            var newItems = parameter.Items
                .Select(item =>
                {
                    // An item starts ticked when any incoming selected item shares its Id; with no
                    // incoming selection all start unticked.
                    var viewModel = new SelectableItemVm<INameList>(item, item.Name, SelectItemAsync, true)
                    {
                        IsSelected = parameter.SelectedItems?.Any(a => a.Id == item.Id) == true
                    };
                    // If several items match in single-choice mode, the last one enumerated
                    // becomes _lastSelected.
                    if (_isOnlyOneCanBeSelected && viewModel.IsSelected)
                    {
                        _lastSelected = viewModel;
                    }

                    return viewModel;
                })
                .ToArray();

            Items.ReplaceWith(newItems);
            // Computed after the replace, so an empty list switches the page to its empty-state
            // message.
            IsEmptyState = Items.Count == 0;

            // Runs a first count for the restored selection without blocking UpdateData.
            UpdateFilterActionsViewModelAsync().FireAndForget();
        }

        #endregion

        #region Methods

        private Task ApplyAsync()
        {
            // Cleared before the result is set, so selection callbacks arriving after Apply no
            // longer swap the filter's selection.
            _needUpdateFilterOnSelection = false;

            var result = new ItemsPageViewModelNavigationResult
            {
                SelectedItems = GetSelectedItems()
            };

            SetResult(result);

            return HideAsync();
        }

        private INameList[] GetSelectedItems()
        {
            // Keeps Items order, so the result lists ticked items in display order.
            return Items
                .Where(item => item.IsSelected)
                .Select(item => item.Item)
                .ToArray();
        }

        private async Task SelectItemAsync(SelectableItemVm<INameList> item)
        {
            // In multi-select mode items toggle on their own and nothing needs clearing. In
            // single-choice mode the previous item is cleared before the count, so the count sees
            // the new item alone.
            if (_isOnlyOneCanBeSelected)
            {
                if (_lastSelected != null && _lastSelected != item)
                {
                    _lastSelected.IsSelected = false;
                }

                // Ticking the item already held here leaves it in place without clearing it.
                _lastSelected = item;
            }

            await UpdateFilterActionsViewModelAsync();
        }

        private async Task UpdateFilterActionsViewModelAsync()
        {
            if (!_needUpdateFilterOnSelection)
                return;

            var filterActionsOnChangedCommand = FilterActionsViewModel?.ShowActionViewModel?.OnFilterChangedCallbackCommand;
            // Pages opened without a filter, or whose filter has no count command, skip counting.
            if (_constantModelItemsFilterItemViewModel == null || filterActionsOnChangedCommand == null)
                return;

            // The filter's own selection is saved, swapped for the page selection only while the
            // count command starts (it reads the filter before its first await), then put back
            // before the count is awaited, so a count still running never holds the swap. This way
            // the count reflects what is ticked here, while the real filter changes only through
            // the result.
            var oldFilterCollection = _constantModelItemsFilterItemViewModel.SelectedItems.VerifyToIdsArray();
            var newFilterCollection = GetSelectedItems().VerifyToIdsArray();

            _constantModelItemsFilterItemViewModel.SetSelectedItems(newFilterCollection, false, false);
            // ToTask subscribes to the command's observable, which starts the count before the
            // original selection is put back.
            var count = filterActionsOnChangedCommand.Execute().ToTask();
            _constantModelItemsFilterItemViewModel.SetSelectedItems(oldFilterCollection, false, false);
            await count;
        }

        #endregion
    }
}
