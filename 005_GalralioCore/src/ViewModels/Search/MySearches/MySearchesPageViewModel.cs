/*
 * Backs a page listing the user's saved searches, where the user can tick searches and then apply,
 * reconfigure or delete them. Each load gets the filters from the filters manager, wraps each in
 * an item view model with an update callback, and keeps the user's local ticks across reloads. The
 * select-action command opens an overlay whose callback sends the chosen action to the region,
 * notification or delete flow; each flow calls the manager and reloads on success. The flows, the
 * item callback and apply set a shared changed flag. That flag and the loaded selection count go
 * back to the caller as the navigation result when the page closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using DynamicData.Binding;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Filter;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Core.Managers.PromoCodes;
using Galralio.Core.Common.Utils;
using System.Reactive.Disposables;
using Galralio.Core.Managers.Filters;
using ReactiveUI.Fody.Helpers;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Search.MySearches
{
    /// <summary>
    /// Relies on the inherited Items collection, ReloadContentAsync, ReloadCommand, CloseCommand,
    /// MainContentState, NavigationManager and SetResult.
    /// </summary>
    public class MySearchesPageViewModel : BaseItemsPageViewModelResult<MySearchItemViewModel, SearchSelectFiltersPageNavigationResult>
    {
        #region Fields

        /// <summary>
        /// Read once in the constructor and used only to force Telegram off when notifications are
        /// saved; ApplyAsync instead asks the settings service at call time.
        /// </summary>
        private readonly bool _isFreeTariff;
        private readonly IDialogsService _dialogsService;
        private readonly IFiltersManager _filtersManager;
        private readonly IPromoCodesManager _promoCodesManager;
        private readonly ISettingsService _settingsService;

        /// <summary>
        /// Counts the filters marked selected by the manager at the last load, taken before local
        /// ticks are merged back in, so local toggles that were never saved do not change it.
        /// </summary>
        private int _countSelectedFilters;
        /// <summary>
        /// Fetched lazily on the first region change and reused afterwards; if the fetch yields
        /// null, the next region change tries again.
        /// </summary>
        private FilterRestrictionsDto? _filterRestrictions;
        /// <summary>
        /// Set by apply, the item update callback and successful confirmations of the notification,
        /// region and delete flows; creating a search does not set it, and nothing resets it during
        /// the page's life.
        /// </summary>
        private bool _isSomethingChanged;

        #endregion

        #region Ctor

        public MySearchesPageViewModel(
            IDialogsService dialogsService,
            ISettingsService settingsService,
            IFiltersManager filtersManager,
            IPromoCodesManager promoCodesManager)
        {
            _dialogsService = dialogsService;
            _settingsService = settingsService;
            _filtersManager = filtersManager;
            _promoCodesManager = promoCodesManager;

            // A missing UserInfo is treated as a paid tariff.
            _isFreeTariff = settingsService.UserInfo?.IsFreeTariff ?? false;

            // Re-evaluated whenever any item's IsSelected changes, including items added by later
            // loads, throttled to 30 ms. A true value enables the command at once; a false one
            // keeps it enabled only if another item is both selected and available. Example: two
            // available items are ticked and one is unticked, so val is false, but the other still
            // matches and the command stays enabled.
            var canExecuteCommand = this.Items
                .ToObservableChangeSet()
                .MergeMany(s => s.WhenAnyValue(itemVm => itemVm.IsSelected))
                .ThrottleMs(30)
                .Select(val => val || Items.Any(a => a.IsSelected && a.IsAvailable))
                .AsObservable();

            SelectActionCommand = this.CreateCommandFromTask(SelectActionAsync, canExecuteCommand, notifyIsBusyChanged: false);

            ApplyCommand = this.CreateCommandFromTask(ApplyAsync);

            CreateSearchCommand = this.CreateCommandFromTask(CreateSearchAsync);

            // Skips the first appearance value, so only later returns to the page trigger a
            // reload; bursts within 50 ms collapse, only true values count, and the command runs
            // on the main thread.
            IsAppearingObservable
                .Skip(1)
                .ThrottleMs(50)
                .Where(o => o)
                .ObserveOn(RxApp.MainThreadScheduler)
                .InvokeCommand(ReloadCommand)
                .DisposeWith(SubscriptionDisposables);
        }

        #endregion

        #region Commands

        public ICommand SelectActionCommand { get; }

        public ICommand ApplyCommand { get; }

        public ICommand CreateSearchCommand { get; }

        #endregion

        #region Properties

        /// <summary>
        /// Recomputed on every load by comparing the filter count with the user's maximum; with 5
        /// filters and a maximum of 5 it is false, and without UserInfo the maximum is 0, so it is
        /// always false.
        /// </summary>
        [Reactive]
        public bool CanAddNewSearch { get; private set; }

        #endregion

        #region Base overrides

        /// <summary>
        /// Returns null when the manager returns null, otherwise one item per user filter, each
        /// given OnUpdateFilterAsync as its callback.
        /// </summary>
        protected override async Task<IEnumerable<MySearchItemViewModel>> LoadItemsAsync(bool forceUpdate)
        {
            var fr = await _filtersManager.GetFiltersAsync();

            var filters = fr?
                .GetFiltersForUser()
                .Select(x => new MySearchItemViewModel(x, OnUpdateFilterAsync))
                .VerifyToArray();

            _countSelectedFilters = filters?.Count(x => x.IsSelected) ?? 0;

            CanAddNewSearch = (filters?.Length ?? 0) < (_settingsService.UserInfo?.MaxFilterCount ?? 0);

            // Keeps unsaved local ticks across a reload: if an existing item with the same Id has
            // a different IsSelected, the new item takes the old value. Example: the server
            // reports a search as unselected but the user had ticked it, so it stays ticked.
            if (Items.IsNotNullOrEmpty() && filters.IsNotNullOrEmpty())
            {
                foreach (var filter in filters)
                {
                    var selectedFilter = Items.FirstOrDefault(fs =>
                        fs.Item.Id == filter.Item.Id &&
                        fs.IsSelected != filter.IsSelected
                    );

                    if (selectedFilter is not null)
                    {
                        filter.IsSelected = selectedFilter.IsSelected;
                    }
                }
            }

            return filters;
        }

        protected override Task CloseAsync()
        {
            // The result is set before the base close runs so the caller gets it.
            SetResult(new SearchSelectFiltersPageNavigationResult(_isSomethingChanged, _countSelectedFilters));

            return base.CloseAsync();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The selection is materialized into arrays before the overlay opens, so later tick
        /// changes do not affect the chosen action. Region and notification changes apply to all
        /// selected searches; deletion only to the selected ones that are available.
        /// </summary>
        private async Task SelectActionAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesActionsV0());
            var selectedItems = this.Items.Where(item => item.IsSelected);
            var selectedItemFilters = selectedItems.Select(item => item.Item).ToArray();
            var selectedIsAvailableFilters = selectedItems.Where(item => item.IsAvailable).Select(item => item.Item).ToArray();

            await NavigationManager.Overlay
                .Show<SelectActionWithMySearchesPageViewModel, Func<ActionTypeWithMySearch, Task>, Unit>(
                    selectedAction =>
                    {
                        // Any action value not listed completes without doing anything.
                        switch (selectedAction)
                        {
                            case ActionTypeWithMySearch.ChangeRegions:
                                return ChangeRegionAsync(selectedItemFilters);

                            case ActionTypeWithMySearch.ConfigureNotifications:
                                return ConfigureNotificationsAsync(selectedItemFilters);

                            case ActionTypeWithMySearch.DeleteSearches:
                                return DeleteFiltersAsync(selectedIsAvailableFilters);

                            default:
                                return Task.CompletedTask;
                        }
                    }, OverlayLayer.Page);
        }

        /// <summary>
        /// Item callback: marks the page as changed, shows a saved toast and forces a reload.
        /// </summary>
        private async Task OnUpdateFilterAsync()
        {
            _isSomethingChanged = true;

            _dialogsService.Toast("Изменения сохранены");

            await ReloadContentAsync(true);
        }

        private async Task ApplyAsync()
        {
            _isSomethingChanged = true;

            // Cleared before the free-plan popup is shown, otherwise in SetEnabledFiltersAsync.
            MainContentState.IsBusy = true;

            // Only items that are both selected and available are applied.
            var selectedFilters = Items
                .Where(item => item.IsSelected && item.IsAvailable)
                .Select(item => item.Item.Id)
                .ToArray();

            // Free tariff check
            if (_settingsService.IsFreeTariff() && Items.Count(item => item.IsSelected && !string.IsNullOrEmpty(item.WarningNotify)) != 0)
            {
                MainContentState.IsBusy = false;

                await NavigationManager.ShowTitleMessageTwoButtonsPopupPageAsync(new MessageButtonBackdropPageNavigationParameter
                (
                    "multisearch_free_exclude",
                    "Фильтры этого поиска не\u00A0сработают",
                    "На бесплатном тарифе\u00A0нельзя исключить марки или выбрать несколько. Поэтому этот сохраненный поиск покажет авто всех марок.\n\nПодключите платный тариф, чтобы настроить фильтры так, как вам нужно.",
                    "Подключить тариф",
                    () => NavigationManager.ShowTariffsPageAsync(NavigationType.Push),
                    "Смотреть всё подряд",
                    () => SetEnabledFiltersAsync(selectedFilters)
                ));

                // Returning here keeps the filters from being applied both here and by the popup.
                return;
            }

            await SetEnabledFiltersAsync(selectedFilters);
        }

        /// <summary>
        /// Sends the analytics event with the id count, saves the enabled set, clears the busy
        /// state set in ApplyAsync, shows a toast and closes the page, which also happens for an
        /// empty id array.
        /// </summary>
        private async Task SetEnabledFiltersAsync(int[] ids)
        {
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesApplyV1(ids.Length));

            await _filtersManager.SetEnabledFiltersAsync(ids);

            MainContentState.IsBusy = false;

            _dialogsService.Toast("Поиски применены", null, ToastContainerType.InTab);

            await CloseCommand.ExecuteAsync();
        }

        private async Task CreateSearchAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesCreateV0());

            // Uses the limit computed at the last load, so a search added elsewhere counts only
            // after a reload.
            if (!CanAddNewSearch)
            {
                await _dialogsService.NewConfirmAsync("max_searches_limit",
                    "Вы уже сохранили максимальное число поисков",
                    "Удалите поиски, которые уже неактуальны для вас",
                    "Удалить");

                return;
            }

            var searchFilterPageResult = await NavigationManager.NavigateAsync<NewSearchFilterPageViewModel, SearchFilterPageNavigationParameter, SearchFilterPageNavigationResult>(
                new SearchFilterPageNavigationParameter(true),
                NavigationType.Push);

            // A null result from the new-search page counts as not saved, so no reload happens.
            bool changed = searchFilterPageResult?.IsSavedFilter ?? false;
            if (!changed)
            {
                return;
            }

            await ReloadContentAsync(true);
        }

        private async Task ConfigureNotificationsAsync(FilterModelDto[] selectedFilters)
        {
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesActionsSelectV1("notification"));

            // Returns early when the helper reports a free tariff; what it shows in that case is
            // up to the helper.
            if (await ConstUtils.CheckIsFreeTariffAsync(_settingsService, _dialogsService, NavigationManager))
            {
                return;
            }

            // A channel starts switched on if any selected search has it; with two searches where
            // only one has ForPush, push starts on.
            var parameters = new ConfigureNotificationsNavigationParameter
            (
                isPushNotificationsEnabled: selectedFilters.Any(item => item.ForPush),
                isEmailNotificationsEnabled: selectedFilters.Any(item => item.ForEmail),
                isTelegramNotificationsEnabled: selectedFilters.Any(item => item.ForTelegram)
            );

            // The outer await shows the overlay and the inner one waits for its result; null means
            // nothing was confirmed.
            var result = await (await NavigationManager.Overlay
                .Show<ConfigureNotificationsPageViewModel, ConfigureNotificationsNavigationParameter, ConfigureNotificationsNavigationParameter>(
                    parameters,
                    OverlayLayer.Page)).GetResult();

            if (result is null)
            {
                return;
            }

            _isSomethingChanged = true;

            MainContentState.IsBusy = true;

            var dto = new ConfigureFiltersNotificationsDto
            {
                FilterIds = selectedFilters.Select(item => item.Id).ToArray(),
                Email = result.IsEmailNotificationsEnabled,
                Push = result.IsPushNotificationsEnabled,
                Telegram = _isFreeTariff ? false : result.IsTelegramNotificationsEnabled
            };

            // A null response counts as failure.
            bool success = (await _filtersManager.ConfigureFiltersNotificationsAsync(dto))?.Success ?? false;

            // Busy is cleared before the toast so both outcomes end in the same state; only
            // success reloads.
            MainContentState.IsBusy = false;

            _dialogsService.Toast(success
                ? "Уведомления изменены"
                : "Не удалось обновить настройки уведомлений");

            if (success)
            {
                await ReloadContentAsync(true);
            }
        }

        private async Task ChangeRegionAsync(FilterModelDto[] selectedFilters)
        {
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesActionsSelectV1("region"));

            // Get data
            if (_filterRestrictions is null)
            {
                _filterRestrictions = await _promoCodesManager.GetFilterRestrictionsAsync();
            }

            // The region picker starts with no regions or cities preselected and gets the excluded
            // region ids from the restrictions, which may be null.
            var param = new SelectRegionPageViewModelNavigationParameter(
                Array.Empty<int>(),
                Array.Empty<int>(),
                null,
                true,
                _filterRestrictions?.ExcludeRegionsIds);

            var regionResult = await NavigationManager.NavigateAsync<SelectRegionPageViewModel, SelectRegionPageViewModelNavigationParameter, SelectRegionPageViewModelNavigationResult>(
                param,
                NavigationType.Push);

            if (regionResult is null)
            {
                return;
            }

            _isSomethingChanged = true;

            MainContentState.IsBusy = true;

            // Radius is null when no radius was picked; region and city ids come from the picker's
            // selection.
            var dto = new UpdateRegionForFiltersDto
            {
                IdList = selectedFilters.Select(item => item.Id).ToArray(),
                Radius = regionResult.SelectedRadius?.Id,
                DorviraRegionIdList = regionResult.SelectedRegions
                    .Select(item => item.DorviraId)
                    .VerifyToArray(),
                DorviraLocationIdList = regionResult.SelectedCities
                    .Select(item => item.DorviraId)
                    .VerifyToArray()
            };

            bool success = await _filtersManager.UpdateRegionsForFiltersAsync(dto);

            // Busy is cleared on both outcomes, and only a successful update reloads.
            MainContentState.IsBusy = false;

            _dialogsService.Toast(success
                ? "Регионы изменены"
                : "Произошла ошибка");

            if (success)
            {
                await ReloadContentAsync(true);
            }
        }

        private async Task DeleteFiltersAsync(FilterModelDto[] selectedFilters)
        {
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesActionsSelectV1("delete"));

            // The count and its matching noun form go into the confirmation title.
            var declension = selectedFilters.Length.ToDeclension(DeclensionsEnum.Search);
            var title = $"Вы уверены, что хотите удалить {$"{selectedFilters.Length} {declension}"}?";

            bool confirm = await _dialogsService.NewConfirmAsync("f08a9181-f2b9-4eed-ae6a-c330085305ba", title, secondaryText: "Да", primaryText: "Нет");

            // The analytics event tells a single deletion from a group deletion and records the
            // user's choice even when they cancel.
            ClickstreamProvider.Instance.Send(selectedFilters.Length == 1 ?
                new LorvitraPopupChoiceActionV1(confirm.ToOnOffClickstream(), "search_delete") :
                new LorvitraPopupChoiceActionV1(confirm.ToOnOffClickstream(), "group_search_delete"));

            if (!confirm)
            {
                return;
            }

            _isSomethingChanged = true;

            MainContentState.IsBusy = true;

            var ids = selectedFilters.Select(item => item.Id).ToArray();

            // Deletion is sent as one batch of ids; a failure leaves the list as it was, with no
            // reload.
            bool success = await _filtersManager.DeleteFiltersAsync(ids);

            MainContentState.IsBusy = false;

            _dialogsService.Toast(success
                ? "Поиски удалены"
                : "Произошла ошибка");

            if (success)
            {
                await ReloadContentAsync(true);
            }
        }

        #endregion
    }
}
