/*
 * Holds the search's chosen period and sort type and lets the user change them through a global
 * overlay. SetTableUserSettings must run before the sort command, because the command writes the
 * new choice into that stored settings object. The command then saves the settings through the
 * account manager, updates the local selection and triggers the adverts refresh. IsOnline is true
 * only while the sort is TimeNew.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Resources;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Components;

/// <summary>
/// Лейбы информации поиска.
/// </summary>
public class SearchSortComponent : BaseViewModel
{
    private readonly IAccountManager _accountManager;

    private readonly Action _invokeRefreshAction;
    private readonly ISettingsService _settingsService;
    private TableUserModelDto? _userSettings;

    public SearchSortComponent(CarAdvertsViewModel carAdverts)
    {
        // Starts true before any settings arrive, and UpdateSelectedSortType recomputes it later.
        IsOnline = true;

        _invokeRefreshAction = carAdverts.InvokeRefresh;

        _settingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
        _accountManager = BaseCompositionRoot.Container.Resolve<IAccountManager>();

        // The command can run only while the adverts view model's IsEnableObservable reports true.
        GoToSelectSortTypeCommand = this.CreateCommandFromTask(SelectSortTypeAsync, carAdverts.IsEnableObservable);
    }

    public ICommand GoToSelectSortTypeCommand { get; }

    public SearchPeriodType SelectedPeriodType { get; private set; }

    public SearchSortType SelectedSortType { get; private set; }

    [Reactive] public bool IsOnline { get; private set; }

    /// <summary>
    /// Выбрать сорртировку по дате.
    /// </summary>
    private async Task SelectSortTypeAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraSearchSortV0());

        // With demo access the overlay never opens; only the demo event is sent.
        if (_settingsService.IsDemoAccess)
        {
            await SendDemoAccessEvent();
            return;
        }

        var overlay = await NavigationManager.Overlay
            .Show<SearchResultSelectSortPageViewModel, SearchResultSelectSortPageNavigationParameter, SearchResultSelectSortPageNavigationResult>(new(SelectedPeriodType,
                SelectedSortType), OverlayLayer.Global);

        var result = await overlay.GetResult();
        // A null result means the overlay closed without a choice, so the settings stay as they
        // are and no refresh happens.
        if (result is null)
        {
            return;
        }

        _userSettings!.SearchPeriod = result.SelectedPeriodType;
        _userSettings!.SearchSort = result.SelectedSortType;

        // The save is awaited before the local update and the refresh. If it throws, the displayed
        // selection and the list stay as before, although the settings object already holds the
        // new values.
        await _accountManager.SaveTableUserSettingsAsync(_userSettings);
        UpdateSelectedSortType(result.SelectedPeriodType, result.SelectedSortType);

        _invokeRefreshAction.Invoke();
    }

    private void UpdateSelectedSortType(SearchPeriodType selectedPeriodType, SearchSortType selectedSortType)
    {
        SelectedPeriodType = selectedPeriodType;
        SelectedSortType = selectedSortType;

        // Any sort other than TimeNew turns IsOnline off.
        IsOnline = SelectedSortType == SearchSortType.TimeNew;
    }

    public void SetTableUserSettings(TableUserModelDto tableUserModelDto)
    {
        _userSettings = tableUserModelDto;
        // A missing period defaults to Today, and a missing sort takes the enum's default value.
        UpdateSelectedSortType(_userSettings.SearchPeriod ?? SearchPeriodType.Today,
            _userSettings.SearchSort.GetValueOrDefault());
    }
}
