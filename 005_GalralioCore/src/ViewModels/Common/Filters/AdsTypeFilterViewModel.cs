/*
 * Links the ad-type checkboxes and the chosen price-drop amount to the ChangePriceTypeList and
 * ChangePriceFromType fields of a FilterModelDto. The three checkbox flags plus PriceDeclinedText
 * are watched, and any change calls the edit callback, except while FillFromAsync loads a model.
 * The price-drop amount lives in _changePriceType, and SetChangePriceType keeps it in step with
 * the displayed text and the clear button. FillTo and IsFilterTheSame both build the list from the
 * flags and send the amount only when PriceDeclined is checked and the amount is above 0.
 */
using DynamicData.Binding;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Extensions;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Resources;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class AdsTypeFilterViewModel : BaseViewModel, IFilterViewModel
    {
        /// <summary>
        /// Never null: the constructor and SetActionForCatchChanges swap a null action for a no-op,
        /// so the subscription can call it without a check.
        /// </summary>
        private Action<BaseViewModel> _afterEditAction;
        /// <summary>
        /// Id of the chosen price-drop option; 0 is the first, any-amount item and means no amount
        /// is sent.
        /// </summary>
        private int _changePriceType;
        /// <summary>
        /// Built once in the constructor, with the Id 0 item first, so First() in
        /// SetChangePriceType and OpenPriceDeclinedSelectionAsync always has an element.
        /// </summary>
        private readonly IEnumerable<INameList> _priceDeclinedItems;
        /// <summary>
        /// True only inside FillFromAsync, so loading a model does not report its own property
        /// changes as user edits.
        /// </summary>
        private bool _isFillingFrom;

        [Reactive]
        public bool NewAdvert { get; set; }

        [Reactive]
        public bool PriceDeclined { get; set; }

        [Reactive]
        public bool RestoredPriceNotChanged { get; set; }

        [Reactive]
        public string PriceDeclinedText { get; set; }

        [Reactive]
        public bool IsClearPriceDeclinedVisible { get; private set; }

        public ICommand ClearCommand { get; }
        public ICommand ClearPriceDeclinedCommand { get; }
        public ICommand OpenPriceDeclinedSelectionCommand { get; }
        public string PriceDeclinedTitle { get; }

        public AdsTypeFilterViewModel(Action<BaseViewModel> action = null)
        {
            PriceDeclinedText = string.Empty;
            _afterEditAction = _ => { };
            _priceDeclinedItems = ProducePriceDeclinedItems().ToArray();
            PriceDeclinedTitle = "Объявления, где снизилась цена";

            ClearCommand = this.CreateCommandFromAction(Clear, debounceMs: 0);
            ClearPriceDeclinedCommand = this.CreateCommandFromAction(ClearPriceDeclined, debounceMs: 0);
            OpenPriceDeclinedSelectionCommand = this.CreateCommandFromTask(OpenPriceDeclinedSelectionAsync, debounceMs: 0);

            this.WhenAnyPropertyChanged(nameof(NewAdvert),
                                        nameof(PriceDeclined),
                                        nameof(PriceDeclinedText),
                                        nameof(RestoredPriceNotChanged))
                .Subscribe(_ =>
                {
                    if (_isFillingFrom)
                        return;

                    _afterEditAction(this);
                })
                .DisposeWith(SubscriptionDisposables);

            // This runs before the caller's action is installed, so setting the initial text only
            // reaches the no-op callback.
            SetChangePriceType();
            SetActionForCatchChanges(action);
        }

        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel is null)
                return;

            // Materialised once so that the Contains check and the assigned array use the same
            // snapshot of the flags.
            var changePriceTypeList = GetChangePriceTypeList().ToArray();
            filterModel.ChangePriceTypeList = changePriceTypeList;

            // A chosen amount is dropped when PriceDeclined is unchecked, e.g. _changePriceType 3
            // with PriceDeclined false gives null.
            filterModel.ChangePriceFromType = _changePriceType > 0 && changePriceTypeList.Contains(Constants.ChangePriceTypeListValues.PriceDeclined)
                                                  ? _changePriceType : null;
        }

        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            try
            {
                if (filterModel is null)
                {
                    return Task.CompletedTask;
                }

                // The finally block resets this flag even on the null-model early return, so later
                // edits notify again.
                _isFillingFrom = true;
                // A null list counts as empty, so all three flags become false.
                var changePriceType = filterModel.ChangePriceTypeList ?? Array.Empty<int>();
                NewAdvert = changePriceType.Contains(Constants.ChangePriceTypeListValues.NewAdvert);
                PriceDeclined = changePriceType.Contains(Constants.ChangePriceTypeListValues.PriceDeclined);
                RestoredPriceNotChanged = changePriceType.Contains(Constants.ChangePriceTypeListValues.RestoredPriceNotChanged);
                // A null ChangePriceFromType resets the amount to 0, the any-amount item.
                SetChangePriceType(filterModel.ChangePriceFromType);
            }
            finally
            {
                _isFillingFrom = false;
            }
            return Task.CompletedTask;
        }

        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            var changePriceTypeList = GetChangePriceTypeList().ToArray();
            // The type flags are compared together with the price-drop amount as FillTo would send it.
            var changePriceFromType = _changePriceType > 0 && changePriceTypeList.Contains(Constants.ChangePriceTypeListValues.PriceDeclined)
                                          ? (int?)_changePriceType : null;
            // filterModel is dereferenced without a null check.
            return filterModel.ChangePriceTypeList.Compare(changePriceTypeList)
                   && filterModel.ChangePriceFromType == changePriceFromType;
        }

        /// <summary>
        /// Passing null turns off change notification instead of storing null.
        /// </summary>
        public void SetActionForCatchChanges(Action<BaseViewModel> action)
        {
            if (action is null)
            {
                _afterEditAction = _ => { };
                return;
            }

            _afterEditAction = action;
        }

        private void SetChangePriceType(int? changePriceType = null)
        {
            // An id with no matching item shows the first item's text and hides the clear button,
            // but _changePriceType keeps the passed value, e.g. 99 stays 99.
            _changePriceType = changePriceType ?? 0;
            var item = _priceDeclinedItems.FirstOrDefault(o => o.Id == _changePriceType)
                       ?? _priceDeclinedItems.First();
            PriceDeclinedText = item.Name ?? string.Empty;
            // The clear button is shown only when an amount other than the any-amount item is
            // selected.
            IsClearPriceDeclinedVisible = item.Id != 0;
        }

        /// <summary>
        /// Yields the flag values in a fixed order: new advert, price declined, restored price not
        /// changed.
        /// </summary>
        private IEnumerable<int> GetChangePriceTypeList()
        {
            if (NewAdvert)
                yield return Constants.ChangePriceTypeListValues.NewAdvert;

            if (PriceDeclined)
                yield return Constants.ChangePriceTypeListValues.PriceDeclined;

            if (RestoredPriceNotChanged)
                yield return Constants.ChangePriceTypeListValues.RestoredPriceNotChanged;
        }

        private void ClearPriceDeclined()
        {
            SetChangePriceType();
        }

        private async Task OpenPriceDeclinedSelectionAsync()
        {
            var items = _priceDeclinedItems;
            // An unknown stored id preselects the first item.
            var selectedItem = _priceDeclinedItems.FirstOrDefault(o => o.Id == _changePriceType)
                               ?? items.First();

            var navigationParameter = new ItemsPageViewModelNavigationParameter
            {
                Title = "Объявления, где снизилась цена",
                Items = items,
                SelectedItems = new[] { selectedItem },
                IsOnlyOneCanBeSelected = true,
                UseRadioButton = true
            };

            var navigationResult = await NavigationManager.ShowItemsPageAsync(navigationParameter);
            // A null result leaves the current amount unchanged; a result with no selected item
            // gives a null id, which SetChangePriceType turns into 0.
            if (navigationResult is null)
                return;

            var changePriceType = navigationResult.SelectedItems.FirstOrDefault()?.Id;
            SetChangePriceType(changePriceType);
        }

        private IEnumerable<INameList> ProducePriceDeclinedItems()
        {
            // Id 0 here is what SetChangePriceType and IsClearPriceDeclinedVisible treat as no
            // amount chosen.
            yield return new BaseDto(0, "На любую сумму");

            foreach (var item in ConstantsDictionaries.PriceDeclinedOptions)
            {
                // Each option's key becomes the item Id and its value, formatted as a price, fills
                // the resource format string.
                var placeholder = string.Format(ResourceStrings.PriceDeclinedOptions.AmountFormat,
                                                item.Value.ToPrice());
                yield return new BaseDto(item.Key, placeholder);
            }
        }

        private void Clear()
        {
            // Resetting the amount first also updates PriceDeclinedText and hides its clear button
            // before the flags are cleared.
            ClearPriceDeclined();
            NewAdvert = false;
            PriceDeclined = false;
            RestoredPriceNotChanged = false;
        }
    }
}
