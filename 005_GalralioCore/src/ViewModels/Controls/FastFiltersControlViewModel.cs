/*
 * Keeps a horizontal strip of quick filter chips in step with the full search filter page model
 * and opens the matching filter editor when a chip is tapped. The constructor builds one
 * FastFilterItemViewModel per filter and subscribes to that filter's selected values on
 * NewSearchFilterPageViewModel, so each change rewrites the chip's label and IsSelected flag.
 * Model and generation chips are shown only after a brand or a model is chosen;
 * RemoveOrInsertAfter adds or removes them in Filters next to their parent chip. Tap handlers send
 * a clickstream event, point the editor's show action at the apply command, and then open the
 * editor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Search.Filter;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Controls
{
    /// <summary>
    /// A chip's label and selected state come from the page model, and a chip's command opens that
    /// filter's editor. The page model passed in is shared and is not owned, except for the
    /// PriceDeviation handler this class attaches and detaches.
    /// </summary>
    public class FastFiltersControlViewModel:BaseViewModel
    {
        /// <summary>
        /// Statements run in a set order. Each chip is created before any subscription whose
        /// handler writes to it. For example, _modelItem is created before the Brand subscription,
        /// because SelectedMarkChanged sets its visibility. ReactiveUI's WhenAnyValue emits the
        /// current value when it is subscribed, so every label is set during construction. During
        /// that first pass Filters is still null, so RemoveOrInsertAfter does nothing until the two
        /// calls at the end.
        /// </summary>
        public FastFiltersControlViewModel(NewSearchFilterPageViewModel newSearchFilterPageViewModel,ICommand showAllFiltersCommand, ICommand applyCommand)
        {
            _newSearchFilterPageViewModel = newSearchFilterPageViewModel;
            _showAllFiltersCommand = showAllFiltersCommand;
            _applyCommand = applyCommand;

            _regionsItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectRegion, null, false), true,
                FastFilterItemTypeEnum.First,"btnFastFilterRegion");
            
            _newSearchFilterPageViewModel
                .Region.WhenAnyValue(a => a.SelectedRegions,a => a.SelectedCities)
                .Subscribe(SelectedRegionChanged)
                .DisposeWith(SubscriptionDisposables);
            
            _priceItem = new FastFilterItemViewModel(this.CreateCommandFromTask(SelectPriceAsync, null, false), true,
                FastFilterItemTypeEnum.Regular,"btnFastFilterPrice");
            
            _newSearchFilterPageViewModel
                .Price.WhenAnyValue(a => a.SelectedMinValue,a => a.SelectedMaxValue)
                .Subscribe(SelectedPriceChanged)
                .DisposeWith(SubscriptionDisposables);
            
            // The generation command can execute only while a model is selected. ModelSelected is
            // set in SelectedModelChanged.
            var modelSelectedChange = this.WhenAnyValue(a => a.ModelSelected);
            
            _generationItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectGeneration, modelSelectedChange, false), true,
                FastFilterItemTypeEnum.Regular,"btnFastFilterGeneration");
            
            _newSearchFilterPageViewModel
                .Generations.WhenAnyValue(a => a.SelectedGenerations)
                .Subscribe(SelectGenerationChanged)
                .DisposeWith(SubscriptionDisposables);
            
            // The model command is gated in the same way by MarkSelected, which
            // SelectedMarkChanged sets from whether any brand is chosen.
            var markSelectedChange = this.WhenAnyValue(a => a.MarkSelected);
            
            _modelItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectModel, markSelectedChange, false), true,
                FastFilterItemTypeEnum.Regular,"btnFastFilterModel");
            
            _newSearchFilterPageViewModel.Models
                .WhenAnyValue(a => a.SelectedModels)
                .Subscribe(SelectedModelChanged)
                .DisposeWith(SubscriptionDisposables);
            
            _markItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectMark, null, false), true,
                FastFilterItemTypeEnum.Regular,"btnFastFilterMark");
            
            _newSearchFilterPageViewModel
                .Brand.WhenAnyValue(a => a.SelectedItems,a => a.IsBrandsExclude)
                .Subscribe(SelectedMarkChanged)
                .DisposeWith(SubscriptionDisposables);

            _sellerTypeItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectSellerType, null, true),true,
                FastFilterItemTypeEnum.Regular,"btnFastFilterSellerType");
            
            _newSearchFilterPageViewModel
                .SellerTypeList.WhenAnyValue(a => a.SelectedItems)
                .Subscribe(SelectedSellerTypesChanged)
                .DisposeWith(SubscriptionDisposables);

            // Seller type changes reach the chip along two paths: through the SelectedItems
            // observable, and through the list's change callback. The callback reads SelectedItems
            // again, so both paths give the same label.
            _newSearchFilterPageViewModel.SellerTypeList.SetActionForCatchChanges(SelectedSellerTypesChanged);
            
            _countryManufactureItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectCountryOfManufacturer, null, true),
                true,FastFilterItemTypeEnum.Regular,"btnFastFilterCountry");
            
            _newSearchFilterPageViewModel
                .CountryManufacture.WhenAnyValue(a => a.SelectedItems)
                .Subscribe(SelectedCountryManufactureChanged)
                .DisposeWith(SubscriptionDisposables);

            _yearItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectYear, null, true),true,
                FastFilterItemTypeEnum.Regular,"btnFastFilterYear");
            
            _newSearchFilterPageViewModel.Years.WhenAnyValue(a => a.SelectedMinValue,a => a.SelectedMaxValue)
                .Subscribe(SelectedYearChanged)
                .DisposeWith(SubscriptionDisposables);
            
            _carStateItem = new FastFilterItemViewModel(this.CreateCommandFromTask(SelectCarStateAsync, null, true),true,
                FastFilterItemTypeEnum.Regular,"btnFastFilterCarState");
            
            _newSearchFilterPageViewModel.CarState.WhenAnyValue(a => a.SelectedItem)
                .Subscribe(SelectedCarStateChanged)
                .DisposeWith(SubscriptionDisposables);
            
            _autotekaItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectAutoteka, null, true),true,
                FastFilterItemTypeEnum.Regular,"btnFastFilterAutoteka");

            _newSearchFilterPageViewModel.WhenAnyValue(a => a.SelectedAutotekaFiltersCount,a => a.IsAutotekaFilterEnabled)
                .Subscribe(AutotekaChanged)
                .DisposeWith(SubscriptionDisposables);
            
            _lowerThanEstimationItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectLowerThanEstimation, null, true),false,
                FastFilterItemTypeEnum.Regular,"btnFastFilterLowerThanEstimation");

            // PriceDeviation is watched through a plain PropertyChanged handler, not a reactive
            // subscription. That is why Dispose removes it explicitly.
            _newSearchFilterPageViewModel.PriceDeviation.PropertyChanged += PriceDeviationChanged;
            
            _allItem = new FastFilterItemViewModel(this.CreateCommandFromAction(SelectAll, null, true), true,FastFilterItemTypeEnum.Regular)
            {
                DisplayName = "Все", AutomationId = "btnFastFilterAll"
            };
            
            // A hidden, empty chip marked Last that always closes the list. RemoveOrInsertAfter
            // never removes it.
            _stubItem = new FastFilterItemViewModel(null, false,FastFilterItemTypeEnum.Last)
            {
                DisplayName = string.Empty,
                IsVisible = false
            };

            // Only the lower-than-estimation chip changes its label with UseImv. Its selected
            // state is handled separately in PriceDeviationChanged.
            this.WhenAnyValue(a => a.UseImv)
                .Subscribe(a =>
                {
                    _lowerThanEstimationItem.DisplayName = a ? "Цена ниже прогноза" : "Ниже рынка";
                })
                .DisposeWith(SubscriptionDisposables);
            
            // Every chip is added here, including model and generation. The next two calls then
            // drop those chips if their parents have no selection. Model is handled before
            // generation so that generation's position is checked against the final state of
            // model.
            Filters = new ObservableCollection<FastFilterItemViewModel>(ProduceItems().ToArray());
            
            RemoveOrInsertAfter(_modelItem,_markItem);
            RemoveOrInsertAfter(_generationItem,_modelItem);
        }
        
        /// <summary>
        /// Feeds the can-execute observables of the model and generation commands built in the
        /// constructor.
        /// </summary>
        [Reactive]
        private bool MarkSelected { get; set; }
        
        [Reactive]
        private bool ModelSelected { get; set; }

        [Reactive]
        public bool UseImv { get; set; }

        public ObservableCollection<FastFilterItemViewModel> Filters { get;}

        /// <summary>
        /// Sets the initial left-to-right order of the chips. The region chip is marked First and
        /// the stub is marked Last. RemoveOrInsertAfter later depends on mark, model and generation
        /// staying next to each other.
        /// </summary>
        private IEnumerable<FastFilterItemViewModel> ProduceItems()
        {
            yield return _regionsItem;
            yield return _priceItem;
            
            yield return _markItem;
            yield return _modelItem;
            yield return _generationItem;
            
            yield return _sellerTypeItem;
            yield return _countryManufactureItem;
            yield return _yearItem;
            yield return _carStateItem;
            yield return _autotekaItem;
            
            yield return _lowerThanEstimationItem;
            
            yield return _allItem;
            
            yield return _stubItem;
        }

        /// <summary>
        /// Returns the first item's name, shortened for one specific long seller name, followed by
        /// a count of the other items. For example, names A, B and C give "A, +2". An empty
        /// selection gives null, because FirstOrDefault returns null and the count of 0 adds no
        /// suffix.
        /// </summary>
        private static string GetSelectedFields(IEnumerable<INamedObject> selection)
        {
            var arrayOfSelected = selection.VerifyToArray();
            var result = arrayOfSelected.FirstOrDefault()?.Name;
            if (result == "Профессиональный продавец")
            {
                result = "Проф. продавец";
            }
            var count = arrayOfSelected.Length;
            if (count > 1)
            {
                result += $", +{count - 1}";
            }
            return result;
        }
        
        /// <summary>
        /// The chip counts as selected exactly when GetSelectedFields returns a non-empty string.
        /// When it returns null, the label falls back to emptyName.
        /// </summary>
        private static void SelectionChanged(IEnumerable<INamedObject> selection,
            FastFilterItemViewModel item, string emptyName)
        {
            var selected = GetSelectedFields(selection);
            item.IsSelected = !string.IsNullOrEmpty(selected);
            item.DisplayName = selected ?? emptyName;
        }
        
        /// <summary>
        /// Regions and cities are joined into one list, regions first. The label then shows the
        /// first region, or the first city if no region is chosen, plus the combined count of the
        /// rest.
        /// </summary>
        private void SelectedRegionChanged((RegionItem[] Regions, CityItem[] Cities) change)
        {
            List<INamedObject> selectedItems = new List<INamedObject>();
            selectedItems.AddRange(change.Regions.VerifyToArray());
            selectedItems.AddRange(change.Cities.VerifyToArray());

            SelectionChanged(selectedItems, _regionsItem,
                "Все регионы");
        }
        
        /// <summary>
        /// Has three outcomes. A hidden chip that is still listed is removed, and the list is
        /// rebuilt. A visible chip that is missing is inserted right after `after`. Anything else
        /// is left as it is. If `after` itself is not in Filters, IndexOf returns -1 and nothing is
        /// inserted. For example, generation cannot appear while model is absent.
        /// </summary>
        private void RemoveOrInsertAfter(FastFilterItemViewModel item, FastFilterItemViewModel after)
        {
            // Filters is null while the constructor's initial subscriptions run, because it is
            // assigned only after them.
            if (Filters == null) return;
            
            if (!item.IsVisible && Filters.Contains(item) && item != _stubItem)
            {
                Filters.Remove(item);
                RefillFilterToFixCollectionViewAppearing();
                return;
            }

            if (!item.IsVisible || Filters.Contains(item)) return;

            var indexOf = Filters.IndexOf(after);
            if (indexOf != -1)
            {
                Filters.Insert(indexOf +1,item);
            }
        }

        /// <summary>
        /// Clears Filters and adds back the same items in the same order. Observers therefore get a
        /// Reset followed by one Add per item, not only the single Remove notification.
        /// </summary>
        private void RefillFilterToFixCollectionViewAppearing()
        {
            var lastFilters = Filters.ToArray();
            Filters.Clear();
            
            foreach (var filter in lastFilters)
            {
                Filters.Add(filter);
            }
        }
        
        /// <summary>
        /// When brands are excluded, the label gets a prefix and the chip still counts as selected.
        /// Any brand selection, included or excluded, makes the model chip visible and enables its
        /// command.
        /// </summary>
        private void SelectedMarkChanged((IEnumerable<ConstantModelDto> SelectedItems,bool IsExclude) change) 
        {
            SelectionChanged(change.SelectedItems, _markItem, "Марка");
            if (change.IsExclude)
                _markItem.DisplayName = "Исключены: " + _markItem.DisplayName;
            // One assignment sets both the model chip's visibility and MarkSelected, so the two
            // stay in step before the list is adjusted.
            _modelItem.IsVisible = MarkSelected = change.SelectedItems.NotNullAndAny();
            
            RemoveOrInsertAfter(_modelItem,_markItem);
        }
        
        /// <summary>
        /// Mirrors SelectedMarkChanged one level down. A chosen model reveals the generation chip
        /// and enables its command through ModelSelected.
        /// </summary>
        private void SelectedModelChanged(IEnumerable<SearchFilterModelDictionaryItemModelDto> selectedModels) 
        {
            SelectionChanged(selectedModels,_modelItem,"Модель");
            _generationItem.IsVisible = ModelSelected = selectedModels.NotNullAndAny();
            
            RemoveOrInsertAfter(_generationItem,_modelItem);
        }

        private void SelectGenerationChanged(IEnumerable<ConstantModelDto> selectedGenerations) 
            => SelectionChanged(selectedGenerations,_generationItem,"Поколение");

        private void SelectedSellerTypesChanged(IEnumerable<ConstantModelDto> selected)
            => SelectionChanged(selected,_sellerTypeItem,"Тип\u00A0продавца");

        /// <summary>
        /// This overload is the change callback registered in the constructor. It ignores the
        /// filter it is given and reads the current SelectedItems.
        /// </summary>
        private void SelectedSellerTypesChanged(BaseFilterItemViewModel filter)
            => SelectionChanged(_newSearchFilterPageViewModel.SellerTypeList.SelectedItems,
                _sellerTypeItem,"Тип\u00A0продавца");

        private void SelectedCountryManufactureChanged(IEnumerable<ConstantModelDto> selected)
            => SelectionChanged(selected,_countryManufactureItem,"Страна");

        /// <summary>
        /// A bound counts only if it is greater than zero. A null or 0 minimum or maximum is
        /// treated as unset, and the chip shows the plain price label.
        /// </summary>
        private void SelectedPriceChanged((int? MinPrice,int? MaxPrice) change)
        {
            _priceItem.IsSelected = change.MinPrice is>0 || change.MaxPrice is >0;
            _priceItem.DisplayName = _priceItem.IsSelected 
                ? GetSelectedPriceString()
                : "Цена";
        }

        /// <summary>
        /// Reads the bounds from the Price filter, not from the event tuple, and joins them with a
        /// space. For example, min 500000 and max 1200000 give "от 500 тыс. до 1 млн ₽". The
        /// currency sign is always added, so this is called only when at least one bound is set.
        /// </summary>
        private string GetSelectedPriceString()
        {
            StringBuilder sb = new StringBuilder();
            var minPrice = _newSearchFilterPageViewModel.Price.SelectedMinValue;
            if (minPrice is > 0)
            {
                sb.Append($"от {GetPriceShortString(minPrice)}");
            }

            var maxPrice = _newSearchFilterPageViewModel.Price.SelectedMaxValue;

            if (maxPrice is >0)
            {
                if (minPrice is > 0)
                {
                    sb.Append($" ");
                }
                
                sb.Append($"до {GetPriceShortString(maxPrice)}");
            }
            
            sb.Append(" ₽");
            return sb.ToString();
        }

        /// <summary>
        /// Scales by thousand or million and truncates with the int cast. For example, 1499999 /
        /// 1000000.0 = 1.499999 gives 1 with the million suffix, and 250000 gives 250 with the
        /// thousand suffix. A null price matches none of the ranges and returns an empty string.
        /// </summary>
        private static string GetPriceShortString(int? price)
        {
            if (price is < 1000)
                return price.Value.ToPrice(addCurrencySymbol: false) ?? string.Empty;
            if (price is >= 1000 and < 1000000)
                return ((int)(Math.Round((double)price.Value) / 1000.0)).ToPrice(addCurrencySymbol: false) + " тыс.";
            if (price >= 1000000)
                return ((int)(Math.Round((double)price.Value) / 1000000.0)).ToPrice(addCurrencySymbol: false) + " млн";
            return string.Empty;
        }

        /// <summary>
        /// Unlike price, any year that has a value counts, including zero. Two years form a range
        /// such as "2015-2020". Equal years collapse to "2015", and a single bound gets a
        /// capitalised prefix.
        /// </summary>
        private void SelectedYearChanged((double? MinYear,double? MaxYear) selected) 
        {
            _yearItem.IsSelected = selected.MinYear.HasValue || selected.MaxYear.HasValue;

            string year = string.Empty;
            if (selected.MinYear.HasValue && selected.MaxYear.HasValue)
            {
                year = $"{selected.MinYear:0000}";
                if (selected.MinYear.Value != selected.MaxYear.Value)
                {
                    year += $"-{selected.MaxYear:0000}";
                }
            }
            else if(selected.MinYear.HasValue)
            {
                year = $"{"от".FirstCharToUpper()} {selected.MinYear:0000}";
            }
            else if (selected.MaxYear.HasValue)
            {
                year = $"{"до".FirstCharToUpper()} {selected.MaxYear:0000}";
            }

            _yearItem.DisplayName = string.IsNullOrEmpty(year) ? "Год выпуска" : year;
        }

        /// <summary>
        /// The chip is selected only when the filter is enabled and its count is positive. In that
        /// case the count is added to the label, for example "Автотека: 3".
        /// </summary>
        private void AutotekaChanged((int Count,bool IsEnabled) change) 
        {
            _autotekaItem.IsSelected = change.IsEnabled && change.Count > 0;
            _autotekaItem.DisplayName = _autotekaItem.IsSelected
                ? $"{"Автотека"}: {change.Count}"
                : "Автотека";
        }
        
        /// <summary>
        /// Recomputes the chip's state from the current Min and Max for any property change. It is
        /// selected when Max is exactly 0 and Min is null or not positive.
        /// </summary>
        private void PriceDeviationChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = _newSearchFilterPageViewModel.PriceDeviation;
            _lowerThanEstimationItem.IsSelected = item.Min is not > 0 
                                                  && item.Max is 0;
        }

        /// <summary>
        /// Wraps the single chosen state in a one-element array so the shared multi-select label
        /// logic can be reused. A null selection is passed through as null.
        /// </summary>
        private void SelectedCarStateChanged(SelectableItemVm<ConstantModelDto> selected)
            => SelectionChanged(selected == null ? null : new[]{selected.Item},_carStateItem,"Состояние");
        
        /// <summary>
        /// Clears the editor's continue action. If the editor has a show action, its command is set
        /// to this control's apply command, so confirming in the editor applies the search.
        /// </summary>
        private void PrepareFilterActions(FilterActionsViewModel filterActionsViewModel)
        {
            filterActionsViewModel.ContinueActionViewModel = null;
            if (filterActionsViewModel.ShowActionViewModel == null) return;
            filterActionsViewModel.ShowActionViewModel.ShowCommand = _applyCommand;
        }
        
        /// <summary>
        /// If the filter has no FilterActionsViewModel, the handler returns before sending
        /// analytics or opening anything. Most of the handlers below follow the same pattern.
        /// </summary>
        private void SelectRegion()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.Region.FilterActionsViewModel;
            if (filterActionsViewModel == null) return;
            PrepareFilterActions(filterActionsViewModel);
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("region"));
            _newSearchFilterPageViewModel.Region.TapCommand.InvokeCommand();
        }
        
        /// <summary>
        /// Unlike the other editors, the brand editor only has its continue action cleared. Its
        /// show command is not set to the apply command.
        /// </summary>
        private void SelectMark()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.Brand.FilterActionsViewModel;
            if (filterActionsViewModel == null) return;
            
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("brand"));
            
            filterActionsViewModel.ContinueActionViewModel = null;
            _newSearchFilterPageViewModel.Brand.TapCommand.InvokeCommand();
        }
        
        private void SelectModel()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.Models.FilterActionsViewModel;
            if (filterActionsViewModel == null) return;
            PrepareFilterActions(filterActionsViewModel);
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("model"));
            _newSearchFilterPageViewModel.Models.TapCommand.InvokeCommand();
        }
        
        private void SelectGeneration()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.Generations.FilterActionsViewModel;
            if (filterActionsViewModel == null) return;
            
            PrepareFilterActions(filterActionsViewModel);
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("generation"));
            _newSearchFilterPageViewModel.Generations.TapCommand.InvokeCommand();
        }
        
        private void SelectSellerType()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.SellerTypeList.FilterActionsViewModel;
            if (filterActionsViewModel == null) return;
            
            PrepareFilterActions(filterActionsViewModel);
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("seller_type"));
            _newSearchFilterPageViewModel.SellerTypeList.TapCommand.InvokeCommand();
        }

        /// <summary>
        /// Price and car state open backdrop pages through NavigationManager instead of calling the
        /// filter's TapCommand. The command finishes only when the navigation call completes.
        /// </summary>
        private async Task SelectPriceAsync()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.Price.FilterActionsViewModel;
            
            if (filterActionsViewModel == null) return;
            
            PrepareFilterActions(filterActionsViewModel);
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("price"));
            await NavigationManager.ShowPriceBackdropPageAsync(_newSearchFilterPageViewModel.Price);
        }
        
        private void SelectCountryOfManufacturer()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.CountryManufacture.FilterActionsViewModel;
            if (filterActionsViewModel == null) return;
            
            PrepareFilterActions(filterActionsViewModel);
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("country"));
            _newSearchFilterPageViewModel.CountryManufacture.TapCommand.InvokeCommand();
        }

        private void SelectYear()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.Years.FilterActionsViewModel;
            if (filterActionsViewModel == null) return;
            
            PrepareFilterActions(filterActionsViewModel);
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("release_year"));
            _newSearchFilterPageViewModel.Years.TapCommand.InvokeCommand();
        }
        
        private async Task SelectCarStateAsync()
        {
            var filterActionsViewModel = _newSearchFilterPageViewModel.CarState.FilterActionsViewModel;
            if (filterActionsViewModel == null) return;
            
            PrepareFilterActions(filterActionsViewModel);
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("condition"));
            await NavigationManager.ShowCarStateBackdropPageAsync(_newSearchFilterPageViewModel.CarState);
        }
        
        /// <summary>
        /// No FilterActionsViewModel check is made here. The page model's Autoteka command handles
        /// this filter directly.
        /// </summary>
        private void SelectAutoteka()
        {
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("autoteka"));
            _newSearchFilterPageViewModel.ShowAutotekaFilterCommand.InvokeCommand();
        }

        /// <summary>
        /// Toggles the filter directly, without opening an editor. Min is always cleared. Max
        /// becomes null when the chip was selected, which clears the filter, and 0 when it was not.
        /// The chip's new state then comes from PriceDeviationChanged, and the show command, if one
        /// is present, runs the search.
        /// </summary>
        private void SelectLowerThanEstimation()
        {
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("prediction"));
            var item = _newSearchFilterPageViewModel.PriceDeviation;
            item.Min = null;
            item.Max = _lowerThanEstimationItem.IsSelected ? null : 0;
            
            _newSearchFilterPageViewModel.PriceDeviation.FilterActionsViewModel?.ShowActionViewModel?.ShowCommand?.InvokeCommand();
        }
        
        /// <summary>
        /// Opens the full filter page through the command passed to the constructor.
        /// </summary>
        private void SelectAll()
        {
            ClickstreamProvider.Instance.Send(new LorvitraFiltersSelectV0("all"));
            _showAllFiltersCommand.InvokeCommand();
        }

        /// <summary>
        /// Detaches the PriceDeviation handler, which is not part of SubscriptionDisposables,
        /// before the base class disposes.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            _newSearchFilterPageViewModel.PriceDeviation.PropertyChanged -= PriceDeviationChanged;
            
            base.Dispose(isDisposing);
        }
        
        #region Property

        /// <summary>
        /// The chip fields are readonly and set only in the constructor. The same instances are
        /// moved in and out of Filters, so reference comparisons such as item != _stubItem and
        /// Filters.Contains stay valid.
        /// </summary>
        private readonly NewSearchFilterPageViewModel _newSearchFilterPageViewModel;
        private readonly FastFilterItemViewModel _regionsItem;
        private readonly FastFilterItemViewModel _priceItem;
        private readonly FastFilterItemViewModel _markItem;
        private readonly FastFilterItemViewModel _modelItem;
        private readonly FastFilterItemViewModel _generationItem;
        private readonly FastFilterItemViewModel _allItem;
        private readonly FastFilterItemViewModel _sellerTypeItem;
        private readonly FastFilterItemViewModel _countryManufactureItem;
        private readonly FastFilterItemViewModel _yearItem;
        private readonly FastFilterItemViewModel _carStateItem;
        private readonly FastFilterItemViewModel _autotekaItem;
        private readonly FastFilterItemViewModel _lowerThanEstimationItem;
        private readonly FastFilterItemViewModel _stubItem;
        /// <summary>
        /// Supplied by the owner of this control. The first opens the full filter page, and the
        /// second is used as each editor's show action in PrepareFilterActions.
        /// </summary>
        private readonly ICommand _showAllFiltersCommand;
        private readonly ICommand _applyCommand;

        #endregion
    }
}
