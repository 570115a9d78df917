/*
 * Overlay for searching for a city and returning the picked one as its result. One shared, trimmed
 * and deduplicated SearchText stream drives two things: a new server query for each value, and the
 * filter predicate on the local cache. Loaded cities are wrapped, filtered, batched, sorted by
 * SortIndex descending and bound to Items on the main thread. The first item selected through its
 * command sets the result and hides the overlay.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Resources;
using Galralio.Core.Services.Gateway;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Settings;

public class SelectCityPageViewModel : BaseOverlayVm<Unit, CityItem>
{
    public SelectCityPageViewModel(ICommonGateway commonGateway)
    {
        _commonGateway = commonGateway;

        // StartWith(string.Empty) starts an unfiltered load before any typing; Throttle waits for
        // 300 ms without changes.
        var search = this.WhenAnyValue(vm => vm.SearchText)
            .Throttle(TimeSpan.FromMilliseconds(300), RxApp.TaskpoolScheduler)
            .Select(a => a?.Trim())
            .StartWith(string.Empty)
            .DistinctUntilChanged()
            .Publish();

        var filter = search.Select(CreateSearchPredicate);

        search.Do(_ => _cts?.Cancel()).Delay(TimeSpan.FromMilliseconds(5)).Subscribe(LoadItemsAsync)
            .DisposeWith(SubscriptionDisposables);

        // Connect runs after both subscribers are attached, so neither misses the first value.
        search.Connect().DisposeWith(SubscriptionDisposables);

        // AddOrUpdate never removes earlier results, so cities pile up across searches and the
        // filter narrows everything loaded so far.
        _itemsSource.Connect()
            .SubscribeOn(RxApp.TaskpoolScheduler)
            .ObserveOn(RxApp.TaskpoolScheduler)
            .TransformWithInlineUpdate(item => new SelectableNamedItemVm(item, item.SortIndex))
            .Filter(filter)
            .Batch(TimeSpan.FromMilliseconds(350))
            .Sort(SortExpressionComparer<SelectableNamedItemVm>.Descending(i => i.SortIndex),
                SortOptimisations.ComparesImmutableValuesOnly)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Bind(out _items)
            .DisposeMany()
            .MergeMany(a => a.SelectCommand)
            .Select(a => a as SelectableNamedItemVm)
            .Where(a => a is { IsSelected: true })
            .Take(1)
            .Subscribe(a =>
            {
                SetResult(a.Item as CityItem);
                Hide();
            })
            .DisposeWith(SubscriptionDisposables);

        ClearCommand = this.CreateCommandFromAction(() => { SearchText = string.Empty; });
        return;

        Func<SelectableItemVm, bool> CreateSearchPredicate(string filterValue)
            => a => string.IsNullOrWhiteSpace(filterValue) || a.DisplayName.Contains(filterValue, StringComparison.OrdinalIgnoreCase);
    }
    
    public ReadOnlyObservableCollection<SelectableNamedItemVm> Items => _items;

    [Reactive] public string SearchText { get; set; }

    public ICommand ClearCommand { get; }

    private readonly ICommonGateway _commonGateway;
    private readonly ReadOnlyObservableCollection<SelectableNamedItemVm> _items;
    private CancellationTokenSource _cts;
    /// <summary>
    /// Keyed by Id, so a city returned by several searches stays one entry and is updated in place.
    /// </summary>
    private readonly SourceCache<CityItem, int> _itemsSource = new(i => i.Id);
    /// <summary>
    /// Lets only one request run at a time; a newer search waits until the previous one releases
    /// it.
    /// </summary>
    private readonly SemaphoreSlim _searchSemaphore = new(1, 1);

    private async void LoadItemsAsync(string search)
    {
        _cts?.Cancel();

        try
        {
            await _searchSemaphore.WaitAsync();

            _cts = new CancellationTokenSource();
            var regions = await _commonGateway
                .GetRegionCitiesAsync(null, search, 30, cancellationToken: _cts.Token);

            // A request cancelled after its response arrived is dropped here, so its stale results
            // never reach the cache.
            _cts?.Token.ThrowIfCancellationRequested();

            _itemsSource.AddOrUpdate(regions);
        }
        catch (OperationCanceledException)
        {
            // ignored
        }
        finally
        {
            _searchSemaphore.Release();
        }
    }

    public override void UpdateData(Unit parameter)
    {
    }
}
