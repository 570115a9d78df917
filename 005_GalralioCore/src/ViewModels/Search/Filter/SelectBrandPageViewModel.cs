/*
 * Runs the brand picker page of a search filter: it builds a list of brand rows from the
 * navigation parameter, tracks which rows are selected, and returns those brands plus an
 * include/exclude flag as the navigation result. Prepare stores the parameter and snapshots the
 * bound brand filter, and LoadItemsAsync then materialises the rows. Every selection change
 * rebuilds the result into the bound filter and fires its filter-changed callback for a live
 * preview. UpdateEnableState keeps the IsEnable, IsVisibleButtonApply and ClearCommand
 * availability in step with the selected count. On close the snapshot taken in Prepare is written
 * back to the filter.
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
using Galralio.Core.Common;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Filter
{
    public class SelectBrandPageViewModel : BaseItemsPageViewModel<BrandItemViewModel,
        SelectBrandPageViewModelNavigationParameter, SelectBrandPageViewModelNavigationResult>,
        IBrandModelRecommendationPageViewModel
    {
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsService _settingsService;
        private readonly bool _isFreeTariff;
        /// <summary>
        /// Receives IsEnable from every UpdateEnableState call and serves as ClearCommand's
        /// can-execute stream.
        /// </summary>
        private readonly ISubject<bool> _changedSubject;
        /// <summary>
        /// Marks the "all marks" header row: its Item is null, which is how OnSelectBrandFreeAsync
        /// recognises it.
        /// </summary>
        private const ConstantModelDto AllMarksObjectValue = null;
        /// <summary>
        /// Full row list built by LoadItemsAsync; search filtering replaces Items but never this
        /// array.
        /// </summary>
        private BrandItemViewModel[] _allItems;
        /// <summary>
        /// Row currently selected on the IsMultiSelect path; null while the "all marks" choice has
        /// just been made.
        /// </summary>
        private BrandItemViewModel _selectedBrand;
        private IDisposable _allMarksItemsSubscription;
        /// <summary>
        /// Exclude flag from the parameter, held back until the first appearance copies it into
        /// IsBrandsExclude.
        /// </summary>
        private bool _isBrandsExclude;
        private SelectBrandPageViewModelNavigationParameter _parameter;
        /// <summary>
        /// Filter state captured in Prepare and restored in CloseAsync.
        /// </summary>
        private FilterModelDto _initalModel;

        public SelectBrandPageViewModel(IDialogsService dialogsService, ISettingsService settingsService)
        {
            _dialogsService = dialogsService;
            _settingsService = settingsService;
            ApplyCommand = DebounceReactiveCommand.CreateFromTask(ApplyAsync);
            _initalModel = new FilterModelDto();
            _changedSubject = new Subject<bool>();
            // ClearCommand stays in step with IsEnable, because UpdateEnableState pushes each new
            // value here.
            var canExecute = _changedSubject.AsObservable();
            ClearCommand = this.CreateCommandFromAction(Clear, canExecute);
            
            CancelSearchCommand = this.CreateCommandFromAction(CancelSearch);
            // Skip(1) drops the initial null SearchText, so the list is only filtered after the
            // user types.
            this.WhenAnyValue(vm => vm.SearchText)
                .Skip(1)
                .ThrottleMs()
                .DistinctUntilChanged()
                .Subscribe(OnSearchTextChanged)
                .DisposeWith(SubscriptionDisposables);
            
            _isFreeTariff = _settingsService.IsFreeTariff();
            if (_settingsService.UserInfo != null)
            {
                PaidTariffBrandsCount = _settingsService.UserInfo.PaidTariffBrandsCount;
            }
            
            // The saved exclude flag is applied after a 100 ms delay on the main thread, which
            // runs the IsBrandsExclude handler below once the page is visible.
            IsFirstAppearingObservable
                .Delay(TimeSpan.FromMilliseconds(100))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ =>
                {
                    IsBrandsExclude = _isBrandsExclude;
                })
                .DisposeWith(SubscriptionDisposables);
            
            // WhenAnyValue also fires at construction with false; then _allItems and
            // BrandFilterItemViewModel are null, so the enable state defaults to enabled and the
            // count refresh returns early.
            this.WhenAnyValue(vm => vm.IsBrandsExclude)
                .Subscribe(isBrandsExclude =>
                {
                    var inc_exc = isBrandsExclude ? "exclude" : "chose";
                    ClickstreamProvider.Instance.Send(new LorvitraFilterIncludeExcludeV0(inc_exc));
                    UpdateEnableState();
                    // Raised explicitly so bindings refresh even when UpdateEnableState left the
                    // values unchanged.
                    this.RaisePropertyChanged(nameof(IsEnable));
                    this.RaisePropertyChanged(nameof(IsVisibleButtonApply));
                    CalculateAdsCount();
                    UpdateShowRecommendations();
                })
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand ApplyCommand { get; }
        public ICommand ClearCommand { get; }
        public ICommand CancelSearchCommand { get; }

        [Reactive] public bool IsSearchMode { get; set; }
        [Reactive] public string SearchText { get; set; }
        [Reactive] public bool IsBrandsExclude { get; set; }
        [Reactive] public bool IsMultiSelect { get; set; }
        [Reactive] public bool IsEnable { get; set; }
        [Reactive] public bool IsVisibleButtonApply { get; set; }
        public int PaidTariffBrandsCount { get; set; }


        [Reactive] public BrandFilterItemViewModel BrandFilterItemViewModel { get; private set; }
        [Reactive] public FilterContinueActionViewModel ContinueActionViewModel { get; private set; }

        [Reactive] public string ApplyText { get; private set; }
        
        #region Recommendations

        [Reactive] public bool ShowRecommendations { get; private set; }
        [Reactive]public IEnumerable<SelectableItemVm<RecommendedBrandsDto>> Recommendations { get; set; } =
            Array.Empty<SelectableItemVm<RecommendedBrandsDto>>();

        #endregion //Recommendations

        public override void Prepare(SelectBrandPageViewModelNavigationParameter parameter)
        {
            _parameter = parameter;
            // Kept in the field rather than set on the property, so the toggle handler runs only
            // after the page appears.
            _isBrandsExclude = _parameter.IsBrandsExclude.GetValueOrDefault();
            // Rows go through OnSelectBrandFreeAsync, which allows one brand at a time, for the
            // free tariff or when a callback receives the result.
            IsMultiSelect = _isFreeTariff || _parameter.CallbackFunc != null;
            BrandFilterItemViewModel = _parameter.BrandFilterItemViewModel;
            ContinueActionViewModel = BrandFilterItemViewModel?.FilterActionsViewModel?.ContinueActionViewModel;
            // A ShowActionViewModel on the filter means the page was opened from fast filters, so
            // the button label differs.
            ApplyText = IsFromFastFilters ? "Показать" : "Применить";
            // Snapshot of the filter before any edits, used by CloseAsync.
            BrandFilterItemViewModel?.FillTo(_initalModel);
            BrandFilterItemViewModel
                ?.FilterActionsViewModel
                ?.ShowActionViewModel
                ?.OnFilterChangedCallbackCommand
                ?.InvokeCommand();
        }

        protected override Task<IEnumerable<BrandItemViewModel>> LoadItemsAsync(bool forceUpdate)
        {
            // ToArray runs the lazy GetMainItemSource iterator once; this also rebuilds the "all
            // marks" subscription.
            _allItems = GetMainItemSource().ToArray();

            // With PaidTariffBrandsCount 3 and three preselected brands, every unselected row is
            // disabled. A null SelectedBrands gives a null count, which never equals the limit.
            if (_parameter.SelectedBrands?.Count() == PaidTariffBrandsCount)
            {
                _allItems.InvokeForEach(item =>
                {
                    if (!item.IsSelected)
                    {
                        item.IsEnable = false;
                    }
                });
            }

            UpdateEnableState();

            // Recommendations are matched to rows by brand Id against MarkId through Equals below.
            this.FillRecommendations(_allItems,
                BrandFilterItemViewModel?.Recommendations,
                Equals,
                OnRecommendationSelected);
            UpdateShowRecommendations();

            return Task.FromResult<IEnumerable<BrandItemViewModel>>(_allItems);
        }

        private void OnRecommendationSelected(SelectableItemVm<RecommendedBrandsDto> recommendation)
        {
            var id = IsFromFastFilters ? 
                "filter_mark_fast" : 
                "filter_mark";
                
            ClickstreamProvider.Instance.Send(new LorvitraFilterRecCarV0(
                recommendation.IsSelected, 
                id, 
                recommendation.Item.MarkId, 
                null));
        }

        /// <summary>
        /// Called by a row after its IsSelected has already toggled, so vm.IsSelected is the new
        /// state.
        /// </summary>
        private Task OnSelectBrandAsync(SelectableItemVm<ConstantModelDto> selectedItem)
        {
            if (selectedItem is BrandItemViewModel vm)
            {
                // Rows for brands missing from AvailableBrands ignore taps.
                if (vm.IsDisabled)
                {
                    return Task.CompletedTask;
                }
                
                if (IsMultiSelect)
                {
                    OnSelectBrandFreeAsync(vm);
                }
                else
                {
                    // Counts selected rows and refreshes IsEnable and IsVisibleButtonApply before
                    // the limit checks.
                    var countChanged = UpdateEnableState();
                    if (vm.IsSelected)
                    {
                        // With a limit of 3, selecting the third brand disables the remaining rows
                        // and shows the limit toast.
                        if (countChanged == PaidTariffBrandsCount)
                        {
                            _allItems.InvokeForEach(item =>
                            {
                                if (!item.IsSelected)
                                {
                                    item.IsEnable = false;
                                }
                            });
                            MoreThanNBrandsShowToast();
                        }
                        else if (countChanged > PaidTariffBrandsCount)
                        {
                            // Going past the limit undoes the tap that caused it and shows the
                            // same toast.
                            vm.IsSelected = false;
                            MoreThanNBrandsShowToast();
                        }
                        else
                        {
                            // Under the limit, and after any deselection below, all rows become
                            // enabled again.
                            _allItems.InvokeForEach(item =>
                            {
                                item.IsEnable = true;
                            });
                        }
                    }
                   
                    else
                    {
                        _allItems.InvokeForEach(item =>
                        {
                            item.IsEnable = true; 
                        });
                    }
                }

                // Keeps the matching recommendation chip's selection in step with the row.
                var item = Recommendations.FirstOrDefault(a => Equals(selectedItem, a));
                if (item != null)
                {
                    item.IsSelected = selectedItem.IsSelected;
                }
                
                CalculateAdsCount();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Pushes the current selection into the bound filter and fires its filter-changed
        /// callback, so the preview updates before Apply.
        /// </summary>
        private void CalculateAdsCount()
        {
            if (BrandFilterItemViewModel == null)
            {
                return;
            }
            
            var result = BuildResult();
            // The false argument is passed through to FillFrom unchanged.
            BrandFilterItemViewModel.FillFrom(result, false);
            BrandFilterItemViewModel
                .FilterActionsViewModel
                ?.ShowActionViewModel
                ?.OnFilterChangedCallbackCommand
                ?.InvokeCommand();
        }
        
        private void MoreThanNBrandsShowToast()
        {
            _dialogsService.Toast($"Можно выбрать не больше {PaidTariffBrandsCount} марок", null, ToastContainerType.Global, true, false, null);
        }
        
        /// <summary>
        /// Index 0 of _allItems is the "all marks" header here, because this path runs only when
        /// IsMultiSelect is true and GetMainItemSource then yields that header first.
        /// </summary>
        private Task OnSelectBrandFreeAsync(BrandItemViewModel brandItemViewModel)
        {
            // только одна марка может быть выбрана за раз
            if (_selectedBrand != null)
            {
                _selectedBrand.IsSelected = false;
            }

            // The "all marks" row was chosen: every other row is cleared.
            if (brandItemViewModel.Item == null && brandItemViewModel.IsSelected)
            {
                //выбрали все марки, в ручную снимаем предыдущее выделение
                _allItems.Skip(1).InvokeForEach(item =>
                {
                    item.IsSelected = false;
                });
                _selectedBrand = null;
            }
            else if (_selectedBrand == brandItemViewModel)
            {
                // Tapping the selected brand again falls back to "all marks".
                _selectedBrand = _allItems[0];
                _selectedBrand.IsSelected = true;
            }
            else
            {
                // A new brand replaces the previous one and "all marks" is cleared.
                _selectedBrand = brandItemViewModel;
                _allItems[0].IsSelected = false;
            }

            return Task.CompletedTask;
        }

        private Task ApplyAsync()
        {
            // In exclude mode with nothing selected, a toast is shown and the page stays open.
            if (IsVisibleButtonApply)
            {
                _dialogsService.Toast("Выберите хоты бы одну марку для исключения", null, ToastContainerType.Global, false, false, null);
                return Task.CompletedTask;
            }
            var result = BuildResult();
            Result = result;
            
            // With a callback and at least one mark, the callback receives the marks and the page
            // is not closed here.
            if (_parameter.CallbackFunc != null && result.SelectedMarks.NotNullAndAnyCollection())
            {
                return _parameter.CallbackFunc.InvokeSafe(result.SelectedMarks);
            }

            if (BrandFilterItemViewModel?.FilterActionsViewModel != null)
            {
                var ids = result.SelectedMarks.VerifyToIdsArray();
                var inc_exc = result.IsBrandsExclude ? "exclude" : "chose";
                ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(ids, "brand", inc_exc));
            }
            return CloseCommand.ExecuteAsync();
        }
        
        protected override async Task CloseAsync()
        {
            // Writes the Prepare snapshot back into the filter, undoing the preview written by
            // CalculateAdsCount.
            BrandFilterItemViewModel?.FillFromAsync(_initalModel).FireAndForget();
            await base.CloseAsync();
        }

        private SelectBrandPageViewModelNavigationResult BuildResult()
        {
            // Header rows are skipped, so choosing "all marks" yields an empty array.
            var selectedMarks = _allItems
                .Where(item => !item.IsHeader && item.IsSelected)
                .Select(item => item.Item)
                .ToArray();

            // The live toggle is used when marks are selected or the parameter carried no flag. If
            // the parameter said exclude and nothing is selected, the parameter's value is kept.
            bool isBrandsExclude = !selectedMarks.IsNullOrEmpty()
                            || !_parameter.IsBrandsExclude.HasValue ? 
                    IsBrandsExclude : _parameter.IsBrandsExclude.Value;
                
            return new SelectBrandPageViewModelNavigationResult(
                selectedMarks,
                isBrandsExclude);
        }

        /// <summary>
        /// Clears every row and chip, re-enables the rows and refreshes the state and preview.
        /// </summary>
        private void Clear()
        {
            _allItems.InvokeForEach(item =>
            {
                item.IsSelected = false;
                item.IsEnable = true;
            });
            Recommendations.InvokeForEach(item => item.IsSelected = false);
            UpdateEnableState();
            CalculateAdsCount();
        }

        private void OnSearchTextChanged(string value)
        {
            // Empty text restores the full list, headers included.
            if (value.IsNullOrEmpty())
            {
                Items.ReplaceWith(_allItems);
                return;
            }

            // Header rows are dropped from search results.
            var result = _allItems
                .Where(item =>
                {
                    if (item.IsHeader)
                    {
                        return false;
                    }

                    // Matches on the display name first, case-insensitively; AlternativeNames is
                    // checked only when that fails.
                    bool result = item.DisplayName?.Contains(value, StringComparison.InvariantCultureIgnoreCase)
                                  ?? false;
                    if (!result)
                    {
                        result |= item.Item?.AlternativeNames?.Contains(value, StringComparison.InvariantCultureIgnoreCase)
                                  ?? false;
                    }

                    return result;
                })
                .ToArray();

            Items.ReplaceWith(result);
        }

        /// <summary>
        /// Returns the number of selected rows, or 0 before the rows are loaded.
        /// </summary>
        private int UpdateEnableState()
        {
            var count = _allItems?.Count(item => item.IsSelected);
            // IsEnable is false only when rows exist and none is selected.
            IsEnable = !(count.HasValue && count.Value == 0);
            // True only in exclude mode with zero rows selected; ApplyAsync then refuses to apply.
            IsVisibleButtonApply = IsBrandsExclude && count.HasValue && count.Value == 0;
            _changedSubject.OnNext(IsEnable);
            return count.GetValueOrDefault();
        }

        private void CancelSearch()
        {
            SearchText = null;
            IsSearchMode = false;
        }
        
        /// <summary>
        /// Recommendations are hidden in exclude mode or when there are none.
        /// </summary>
        private void UpdateShowRecommendations()
        {
            ShowRecommendations = !IsBrandsExclude && Recommendations.Any();
        }
        
        /// <summary>
        /// Row and recommendation match when the brand Id equals MarkId.
        /// </summary>
        private bool Equals(SelectableItemVm<ConstantModelDto> x, SelectableItemVm<RecommendedBrandsDto> y)
        {
            return x?.Item?.Id == y?.Item.MarkId;
        }

        private bool IsFromFastFilters => BrandFilterItemViewModel?.FilterActionsViewModel?.ShowActionViewModel != null;

        /// <summary>
        /// Lazy iterator; order is the optional "all marks" header, then the popular section with
        /// its sub-headers, then every other brand in parameter order.
        /// </summary>
        private IEnumerable<BrandItemViewModel> GetMainItemSource()
        {
            if (IsMultiSelect)
            {
                // The previous header's subscription is disposed so reloading does not leave two
                // live subscriptions.
                _allMarksItemsSubscription?.Dispose();
                var allMarks = new BrandItemViewModel(
                    AllMarksObjectValue,
                    "Все марки",
                    OnSelectBrandAsync)
                {
                    IsHeader = true,
                    IsSelected = _parameter.SelectedBrands.IsNullOrEmptyCollection(),
                    IsVisible = IsMultiSelect
                };
                
                if (_parameter.SelectedBrands.IsNullOrEmptyCollection())
                {
                    _selectedBrand = allMarks;
                }

                // Running the header's SelectCommand clears every row and then runs ApplyCommand,
                // so the empty selection is applied at once.
                _allMarksItemsSubscription = allMarks
                    .SelectCommand
                    .ToSignal()
                    .Do(_ =>
                    {
                        _allItems.InvokeForEach(b => { b.IsSelected = false; });
                    })
                    .InvokeCommand(ApplyCommand)
                    .DisposeWith(SubscriptionDisposables);

                yield return allMarks;
            }

            // Popular brands are those whose Id appears in ConstantsDictionaries.TopBrands, kept
            // in parameter order.
            var topBrandsIds = ConstantsDictionaries.TopBrands.VerifyToIdsArray();
            var popularBrands = _parameter.Brands.Where(item => topBrandsIds.Contains(item.Id)).ToArray();

            // The sub-headers appear only when at least one popular brand exists.
            if (popularBrands.Any())
            {
                yield return new BrandItemViewModel(
                    null,
                    "Популярное", 
                    OnSelectBrandAsync)
                {
                    IsSubHeader = true,
                    CanSelect = false,
                    IsVisible = IsMultiSelect
                };

                foreach (var brand in popularBrands)
                {
                    yield return CreateBrandItemViewModel(brand);
                }

                yield return new BrandItemViewModel(
                    null,
                    _isFreeTariff ? "Остальные марки" : "По алфавиту", 
                    OnSelectBrandAsync)
                {
                    IsSubHeader = true,
                    CanSelect = false,
                    IsVisible = IsMultiSelect
                };
            }

            // Popular brands are left out of the remaining list so that no brand appears twice.
            var ids = popularBrands.VerifyToIdsArray();

            foreach (var constantModelDto in _parameter.Brands)
            {
                if (!ids.Contains(constantModelDto.Id))
                {
                    yield return CreateBrandItemViewModel(constantModelDto);
                }
            }
        }

        private BrandItemViewModel CreateBrandItemViewModel(ConstantModelDto constantModelDto)
        {
            // A null SelectedBrands leaves the row unselected.
            var isSelected = _parameter.SelectedBrands?
                .Any(item => item.Id == constantModelDto.Id) == true;

            // The row is disabled only when AvailableBrands is given and lacks this Id; a null
            // AvailableBrands leaves every row available.
            var result = new BrandItemViewModel(
                constantModelDto,
                constantModelDto.Name,
                OnSelectBrandAsync)
            {
                IsHeader = false,
                IsSubHeader = false,
                IsSelected = isSelected,
                IsDisabled = !(_parameter.AvailableBrands?.Contains(constantModelDto.Id) ?? true),
                IsVisible = IsMultiSelect
            };
            
            // The last preselected row becomes the tracked single selection.
            if (isSelected)
            {
                _selectedBrand = result;
            }

            return result;
        }
    }
}
