/*
 * Drives a history page of vehicle check reports filtered by check type. Fetched reports go into a
 * cache keyed by Id. A pipeline filters the cache by ChecksTypes, wraps each report in a
 * CheckItemVm, batches changes for 100 ms, sorts newest first and binds the result to Items on the
 * main thread. Reloads run when the page appears and 250 ms after ChecksTypes settles, and
 * FilterCommand changes ChecksTypes through a filter overlay. A deep link can queue one report to
 * open after the next reload, and a garage banner may be shown when a feature toggle is on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using DynamicData.Aggregation;
using DynamicData.Binding;
using Galralio.Core.Analytics;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.ChecksInfo;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Checks.Car;

/// <summary>
/// ChecksTypes stays null until a Prepare overload sets it, and ReloadCommand and FilterCommand
/// cannot execute while it is null.
/// </summary>
public class ChecksHistoryPageVm<T> : BasePageViewModel<T>, IAutotekaBalanceInfo
    where T : NavigationParameter<ChecksType[]>
{
    private const string UriQeryHashKey = "hash";

    protected readonly ICheckManager checkManager;
    private readonly ReadOnlyObservableCollection<CheckItemVm> _items;
    private readonly ISettingsService _settingsService;
    private readonly IGarageManager _garageManager;
    private readonly bool _myAutoNewEntryPointBadges;
    /// <summary>
    /// Keyed by Id, so AddOrUpdate replaces a report with the same Id instead of duplicating it.
    /// The shown code never removes entries, so reports missing from a later fetch stay listed.
    /// </summary>
    private readonly SourceCache<CheckCommonDto, int> _itemsSource = new(i => i.Id);
    /// <summary>
    /// These are the types offered in the filter overlay. They come from balance info updates, or
    /// from the user's defaults if still null when filtering.
    /// </summary>
    private ChecksType[] _availableFilterChecksTypes;
    /// <summary>
    /// Set by a deep-link Prepare and consumed once by OpenAutotekaFromUri on the next reload.
    /// </summary>
    private string _openFromUriHash;
    private int? _openFromUriItemId;

    public ChecksHistoryPageVm(ICheckManager checkManager, ISettingsService settingsService, IChecksInfoService checksInfoService,
        IGarageManager garageManager)
    {
        this.checkManager = checkManager;
        _settingsService = settingsService;
        _garageManager = garageManager;
        MyAutoNewEntryPoint = _settingsService.UserInfo.FeatureToggle("my_auto_new_entry_point");
        _myAutoNewEntryPointBadges = SettingsService.UserInfo.FeatureToggle("my_auto_new_entry_point_badges");
        // An empty ChecksTypes array passes every report; otherwise only reports whose Type is
        // listed pass. A new predicate is emitted on each change, which refilters the cache.
        var filter = this.WhenAnyValue(vm => vm.ChecksTypes)
            .Select(t => (Func<CheckCommonDto, bool>)(d => t.Length == 0 || t.Contains(d.Type)));
        ((IAutotekaBalanceInfo)this).SubscribeChecksInfo(checksInfoService, SetFilterChecksType);
        var canReload = this.WhenAnyValue(a => a.ChecksTypes, a => a.MainContentState.IsBusy)
            .Select(a => a.Item1 != null && !a.Item2);

        // TransformWithInlineUpdate updates the existing CheckItemVm in place when a report with a
        // known Id is re-added. DisposeMany disposes item view models as they leave the list.
        _itemsSource.Connect()
            .ObserveOn(RxApp.TaskpoolScheduler)
            .Filter(filter)
            .TransformWithInlineUpdate(a => new CheckItemVm(a, this.checkManager),
                (vm, item) => vm.Update(item))
            .Batch(TimeSpan.FromMilliseconds(100), RxApp.TaskpoolScheduler)
            .Sort(SortExpressionComparer<CheckItemVm>.Descending(x => x.Date))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Bind(out _items)
            .DisposeMany()
            .SubscribeWithErrorLogging()
            .DisposeWith(SubscriptionDisposables);

        // Busy state follows the latest IsExecuting value from any item's ClickCommand, throttled.
        // Because canReload reads IsBusy, reload and filter are disabled while an item click runs.
        _items.ToObservableChangeSet()
            .MergeMany(a => a.ClickCommand.IsExecuting)
            .ThrottleMs()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(val => MainContentState.IsBusy = val)
            .DisposeWith(SubscriptionDisposables);

        ReloadCommand = this.CreateCommandFromTask(ReloadAsync, canReload);
        FilterCommand = this.CreateCommandFromTask(FilterAsync, canReload, false);

        // Appearing calls ReloadAsync directly, so this reload does not pass through
        // ReloadCommand's canExecute.
        IsAppearingObservable.Where(a => a)
            .ToSignal()
            .Subscribe(_ => ReloadAsync().FireAndForget())
            .DisposeWith(SubscriptionDisposables);

        // A burst of ChecksTypes changes within 250 ms yields one reload, and InvokeCommand skips
        // it while the command cannot execute.
        this.WhenAnyValue(x => x.ChecksTypes)
            .ThrottleMs(250)
            .ToSignal()
            .InvokeCommand(ReloadCommand)
            .DisposeWith(SubscriptionDisposables);
    }

    [Reactive]
    public ChecksType[] ChecksTypes { get; private set; }
    public string EmptyViewText => "У вас пока нет отчетов по проверкам автомобиля :\u00AD(";

    [Reactive]
    public bool IsEmpty { get; protected set; }

    public ReadOnlyObservableCollection<CheckItemVm> Items => _items;

    public ReactiveCommand<Unit, Unit> ReloadCommand { get; }
    public ReactiveCommand<Unit, Unit> FilterCommand { get; }

    [Reactive]
    public ChecksBalanceInfoDto ChecksInfo { get; set; }

    [Reactive]
    public InfoBannerViewModel BannerViewModel { get; private set; }

    [Reactive]
    public bool ShowGarageAutotekaBanner { get; private set; }

    public bool MyAutoNewEntryPoint { get; private set; }

    public override void Prepare(T parameter)
    {
        ChecksTypes = parameter.Data;
    }

    /// <summary>
    /// Only paths containing the autoteka report segment are handled. They select all of
    /// Constants.CheckTypes and store the item id and hash for the next reload.
    /// </summary>
    public override void Prepare(UriNavigationParameter param)
    {
        if (!param.UriPath.Contains("verification/autoteka-report"))
            return;

        ChecksTypes = Constants.CheckTypes;
        // Example: an id of 42 in the path queues item 42, while a path without an id leaves
        // nothing to open.
        _openFromUriItemId = param.IdFromUriPath.HasValue == false ? null : (int)param.IdFromUriPath;
        _openFromUriHash = param.Queries.GetStringValue(UriQeryHashKey);
    }

    protected virtual async Task ReloadAsync()
    {
        var result = await checkManager.GetAllHistoryAsync(checkTypes: ChecksTypes);
        // The deep-linked report opens after the history fetch, whatever that fetch returned.
        await OpenAutotekaFromUri();
        // An empty result with at least one selected type marks the page empty and hides the
        // garage banner. With no types selected, execution falls through with IsEmpty false.
        if (result.IsNullOrEmpty() && ChecksTypes.Any())
        {
            IsEmpty = true;
            if (MyAutoNewEntryPoint && BannerViewModel != null)
            {
                UpdateShowGarageBanner(false);
            }

            return;
        }

        IsEmpty = false;

        _itemsSource.AddOrUpdate(result);

        // The garage entry point loads only after a non-empty history, under the "my_reports"
        // analytics key.
        if (MyAutoNewEntryPoint && !IsEmpty)
        {
            await LoadGarageEntryPointAsync(ChecksTypes, "my_reports");
        }
    }

    private async Task FilterAsync()
    {
        // Defaults are computed only if no balance info has filled the list yet.
        _availableFilterChecksTypes ??= CreateDefaultChecksType();

        var filterResult =
            await NavigationManager.ShowChecksHistoryFilterOverlayAsync(ChecksTypes, _availableFilterChecksTypes);

        // A null result or null model leaves ChecksTypes unchanged.
        if (filterResult?.Model == null)
            return;

        var checksType = filterResult.Model.VerifyToArray();

        // The same types in the same order cause no change and so no reload. The same types
        // reordered fail SequenceEqual and still trigger one.
        if (ChecksTypes?.SequenceEqual(checksType) == true)
            return;

        ChecksTypes = checksType;
    }

    private async Task OpenAutotekaFromUri()
    {
        if (_openFromUriItemId is null)
        {
            return;
        }

        int itemId = _openFromUriItemId.Value;
        // The id is cleared before navigating, so the report opens once even if another reload
        // runs while navigation is pending.
        _openFromUriItemId = null;

        await NavigationManager.ShowAutotekaCheckReportAsync(checkManager, itemId, false, _openFromUriHash);
    }

    /// <summary>
    /// Missing or empty aggregate history falls back to the user's default types.
    /// </summary>
    private void SetFilterChecksType(ChecksBalanceInfoDto info) =>
        _availableFilterChecksTypes = info.AggregateHistory.IsNullOrEmpty()
            ? CreateDefaultChecksType()
            : info.AggregateHistory;

    /// <summary>
    /// Example: with Autoteka enabled this gives AutotekaLite, Autoteka, Galralio, Avtocod; without
    /// it, Galralio, Avtocod; with no user info, an empty array.
    /// </summary>
    private ChecksType[] CreateDefaultChecksType()
    {
        var types = new List<ChecksType>();

        var userInfo = _settingsService.UserInfo;
        if (userInfo != null)
        {
            if (userInfo.EnableAutoteka)
            {
                types.Add(ChecksType.AutotekaLite);
                types.Add(ChecksType.Autoteka);
            }

            types.Add(ChecksType.Galralio);
            types.Add(ChecksType.Avtocod);
        }

        return types.ToArray();
    }

    protected async Task LoadGarageEntryPointAsync(ChecksType[] types, string analyticKey)
    {
        GarageAutotekaEntryPointDto res = await _garageManager.GetGarageEntryPointAsync();
        // Nothing changes when there is no entry point or the stored ShowGarageAutotekaBanner
        // setting is already true.
        if (res is null || SettingsService.ShowGarageAutotekaBanner)
        {
            return;
        }

        // When the server says not to show the banner, an existing banner is hidden and, with the
        // badges toggle on, the story id is saved.
        if (!res.ShowGarageAutotekaBanner)
        {
            if (BannerViewModel != null)
            {
                if (_myAutoNewEntryPointBadges)
                {
                    SettingsService.GarageServiceLocationStoryId = res.GarageServiceLocationStoryId;
                }

                UpdateShowGarageBanner(res.ShowGarageAutotekaBanner);
            }

            return;
        }

        // The banner is created only once; later calls with a banner present return without
        // change.
        if (BannerViewModel != null)
        {
            return;
        }

        UpdateShowGarageBanner(res.ShowGarageAutotekaBanner);
        // The banner's callback recomputes visibility from this same response, re-reading the
        // stored setting each time.
        BannerViewModel = new InfoBannerViewModel(res.GarageUsageStoryId, types,
            () => UpdateShowGarageBanner(res.ShowGarageAutotekaBanner),
            analyticKey);
    }

    private void UpdateShowGarageBanner(bool showGarageBanner)
    {
        // The banner shows only when the server asks for it and the stored setting is false.
        ShowGarageAutotekaBanner = !SettingsService.ShowGarageAutotekaBanner & showGarageBanner;
    }
}
