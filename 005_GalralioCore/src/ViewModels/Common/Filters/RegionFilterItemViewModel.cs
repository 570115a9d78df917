/*
 * Holds a filter's chosen regions, cities and radius, builds a display string from them, copies
 * them to and from two request DTO shapes, and validates them against excluded region ids.
 * FillFromAsync loads cities and regions through the gateway, or a single built-in region in demo
 * mode, then calls SetItems and then SetSelectedItems; that order matters because selection is
 * matched against Regions. SetSelectedItems resolves the radius, keeps only known regions,
 * rewrites Value, may notify, and revalidates. Recommended regions are mirrored into RegionsNearby
 * as toggles; toggling one reapplies the selection, and a SelectedRegions subscription keeps every
 * toggle's flag in step. Restrict supplies the excluded ids that CheckIsValid tests.
 */
using Dorvira.Clickstream.Generated.Events;
using DebounceMonitoring;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Services.Gateway;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Common.Filters;

public class RegionFilterItemViewModel : BaseFilterItemViewModel, IFilterViewModel, IFilterRestricted,
    IFilterMarketViewModel
{
    /// <summary>
    /// Radius options; the constructor turns null into an empty array, so lookups need no null
    /// check.
    /// </summary>
    private readonly ConstantModelDto[] _radiusItems;
    /// <summary>
    /// Name of the current radius, appended by UpdateText and refreshed only in SetSelectedItems.
    /// </summary>
    private string _radiusText;
    private readonly ICommonGateway _commonGateway;

    /// <summary>
    /// The single region used in place of gateway data when IsDemo is set.
    /// </summary>
    private static readonly RegionItem MoscowAndMrRegionItem = new()
    {
        Id = 79,
        Name = "Москва и МО"
    };

    /// <summary>
    /// Recommendations last passed to SetRecommendations; UpdateRegionsNearby makes RegionsNearby
    /// match this list.
    /// </summary>
    private RecommendedRegionDto[] _recommendations = [];

    public RegionItem[] Regions { get; set; } = Array.Empty<RegionItem>();
    public ObservableCollection<SelectableItemVm<RegionItem>> RegionsNearby { get; } = new();

    public RegionFilterItemViewModel(Func<Task> tap, ConstantModelDto[] radiusItems, ICommonGateway commonGateway)
        : base("Регион", "Все регионы", tap)
    {
        _radiusItems = radiusItems ?? Array.Empty<ConstantModelDto>();
        _commonGateway = commonGateway;

        // Any non-null excluded set, even an empty one, switches the placeholder; assigning null
        // later does not switch it back.
        this.WhenAnyValue(vm => vm.ExcludedRegions)
            .Subscribe(data =>
            {
                if (data is not null)
                    Placeholder = "Все доступные регионы России";
            })
            .DisposeWith(SubscriptionDisposables);

        // Keeps each nearby toggle's IsSelected in step with SelectedRegions, including after
        // Clear; a null selection deselects every toggle.
        this.WhenAnyValue(vm => vm.SelectedRegions)
            .Subscribe(selectedRegions =>
            {
                foreach (var region in RegionsNearby)
                {
                    region.IsSelected = selectedRegions?.Any(a => a.DorviraId == region.Item.DorviraId) == true;
                }
            })
            .DisposeWith(SubscriptionDisposables);
    }
    
    public FilterActionsViewModel FilterActionsViewModel { get; set; }

    [Reactive] public RegionItem[] SelectedRegions { get; set; }

    [Reactive] public CityItem[] SelectedCities { get; set; }

    public ConstantModelDto Radius { get; private set; }

    [Reactive] public HashSet<int> ExcludedRegions { get; set; }

    public void SetItems(IEnumerable<RegionItem> items)
    {
        // RegionsNearby is rebuilt because a recommendation only appears once its region is
        // present in Regions.
        Regions = items.VerifyToArray();

        UpdateRegionsNearby();
    }

    public void SetSelectedItems(
        IEnumerable<RegionItem> selectedRegions,
        IEnumerable<CityItem> selectedCities,
        int? selectedRadiusId,
        bool needNotifyChanged = false
    )
    {
        // Id 0 or null means no radius; an id not found among the options also yields null.
        Radius = selectedRadiusId is 0 or null
            ? null
            : _radiusItems.FirstOrDefault(item => item.Id == selectedRadiusId);
        _radiusText = Radius?.Name;

        var selectedRegionsIds = selectedRegions?.Select(a => a.DorviraId).VerifyToArray() ?? Array.Empty<int>();

        // Regions are matched by DorviraId against Regions, so ids not loaded through SetItems are
        // dropped; with Regions empty the selection becomes empty.
        SelectedRegions = Regions
            .Where(a => selectedRegionsIds.Contains(a.DorviraId))
            .ToArray();
        // Cities are taken as given, without matching against any list.
        SelectedCities = selectedCities.VerifyToArray();

        UpdateText(SelectedRegions, SelectedCities);

        if (needNotifyChanged)
            NotifySomethingChanged();

        ValidateIfNeeded();
    }

    protected override void Clear()
    {
        // Passing nulls resets regions, cities and radius, and raises the change notification.
        SetSelectedItems(null, null, null, true);
    }

    protected override bool CheckIsValid()
    {
        try
        {
            // Valid when nothing is selected, nothing is excluded, or no selected id is excluded;
            // selected {5,7} with excluded {7} is invalid. An exception is logged and counted as
            // valid.
            return SelectedRegions.IsNullOrEmptyCollection()
                   || ExcludedRegions.IsNullOrEmpty()
                   || ExcludedRegions.Intersect(VerifyToDorviraIdsArray(SelectedRegions)).IsNullOrEmpty();
        }
        catch (Exception e)
        {
            logger.Error(e);
        }

        return true;
    }

    private void UpdateText(RegionItem[] selectedRegions, CityItem[] selectedCities)
    {
        // Regions A and B, city C and radius R give "A · B · C + R"; with only a radius the result
        // is " + R", and with nothing at all Value becomes null.
        var result = selectedRegions.NotNullAndAny()
            ? selectedRegions.Select(item => item.Name).Aggregate((a, b) => a + " · " + b)
            : null;

        if (selectedCities.NotNullAndAny())
        {
            // The separator goes in only when region names already lead the text.
            if (result.IsNotNullOrEmpty() && selectedCities.NotNullAndAny())
                result += " · ";

            result += selectedCities?.Select(item => item.Name).Aggregate((a, b) => a + " · " + b);
        }

        if (_radiusText != null)
        {
            result += " + " + _radiusText;
        }

        Value = result;
    }

    public void FillTo(GetMarketRequestParametersDto filterModel)
    {
        if (filterModel is null)
            return;

        // Both DTO shapes receive the same ids and radius under different property names.
        filterModel.DorviraRegionIds = VerifyToDorviraIdsArray(SelectedRegions);
        filterModel.DorviraLocationIds = VerifyToDorviraIdsArray(SelectedCities);

        filterModel.Radius = Radius?.Id;
    }

    public void FillTo(FilterModelDto filterModel)
    {
        if (filterModel is null)
            return;

        filterModel.DorviraRegionIdList = VerifyToDorviraIdsArray(SelectedRegions);
        filterModel.DorviraLocationIdList = VerifyToDorviraIdsArray(SelectedCities);

        filterModel.Radius = Radius?.Id;
    }

    public async Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
    {
        if (filterModel is null)
            return;

        var regionIds = filterModel.DorviraRegionIdList.VerifyToArray();
        var citiesIds = filterModel.DorviraLocationIdList.VerifyToArray();
        // The request's region list is overwritten with the regions actually kept, so regions
        // covered by a chosen city or unknown to the gateway disappear from it.
        var regions = await FillFromAsync(filterModel.Radius, regionIds, citiesIds, cancellationToken);
        filterModel.DorviraRegionIdList = VerifyToDorviraIdsArray(regions);
    }

    public async Task FillFromAsync(GetMarketRequestParametersDto filterModel,
        CancellationToken cancellationToken = default)
    {
        if (filterModel is null)
            return;

        var regionIds = filterModel.DorviraRegionIds.VerifyToArray();
        var citiesIds = filterModel.DorviraLocationIds.VerifyToArray();
        var regions = await FillFromAsync(filterModel.Radius, regionIds, citiesIds, cancellationToken);
        filterModel.DorviraRegionIds = VerifyToDorviraIdsArray(regions);
    }

    public bool IsFilterTheSame(FilterModelDto filterModel)
    {
        if (filterModel is null)
            return false;

        // Regions, cities and radius must all match; the first difference returns false.
        if (!VerifyToDorviraIdsArray(SelectedRegions).Compare(filterModel.DorviraRegionIdList))
            return false;

        if (!VerifyToDorviraIdsArray(SelectedCities).Compare(filterModel.DorviraLocationIdList))
            return false;

        if (Radius?.Id != filterModel.Radius)
            return false;

        return true;
    }

    public bool IsFilterTheSame(GetMarketRequestParametersDto filterModel)
    {
        if (filterModel is null)
            return false;

        if (!VerifyToDorviraIdsArray(SelectedRegions).Compare(filterModel.DorviraRegionIds))
            return false;

        if (!VerifyToDorviraIdsArray(SelectedCities).Compare(filterModel.DorviraLocationIds))
            return false;

        if (Radius?.Id != filterModel.Radius)
            return false;

        return true;
    }

    public void Restrict(FilterRestrictionsDto restrictions)
    {
        if (restrictions is null)
            return;

        // A null or empty exclusion list leaves the filter optional.
        ExcludedRegions = restrictions.ExcludeRegionsIds;
        IsRequired = restrictions.ExcludeRegionsIds.IsNotNullOrEmpty();
        CommonErrorMessageTemplate = "Выбранные регионы недоступны по условиям подлюченного тарифа";
    }

    public bool CheckValid()
    {
        return ValidateIfNeeded();
    }

    public void SetRecommendations(RecommendedRegionDto[] recommendations)
    {
        // Null counts as no recommendations, which empties RegionsNearby.
        _recommendations = recommendations ?? [];
        UpdateRegionsNearby();
    }

    private void UpdateRegionsNearby()
    {
        // First pass adds missing recommendations, but only for regions found in Regions; others
        // wait until SetItems supplies them.
        foreach (var recommendation in _recommendations)
        {
            if (RegionsNearby.FirstOrDefault(a => a.Item.DorviraId == recommendation.Id) is null)
            {
                if (Regions.FirstOrDefault(a => a.DorviraId == recommendation.Id) is { } region)
                {
                    RegionsNearby.Add(new SelectableItemVm<RegionItem>(
                        region,
                        region.Name,
                        SelectedRecommendationChanged,
                        true));
                }
            }
        }

        // Second pass removes toggles no longer recommended, iterating over a copy because the
        // collection is modified inside the loop.
        var regionsNearby = RegionsNearby.ToArray();
        foreach (var region in regionsNearby)
        {
            if (_recommendations.FirstOrDefault(a => a.Id == region.Item.DorviraId) is null)
            {
                RegionsNearby.Remove(region);
            }
        }

        this.RaisePropertyChanged(nameof(RegionsNearby));
    }

    /// <summary>
    /// Treats the toggle's IsSelected as the requested state and reconciles SelectedRegions with
    /// it.
    /// </summary>
    private Task SelectedRecommendationChanged(SelectableItemVm<RegionItem> recommendation)
    {
        var selected = SelectedRegions?.ToList() ?? new List<RegionItem>();

        var locationId = recommendation.Item.DorviraId;
        var region = selected.FirstOrDefault(a => a.DorviraId == locationId);

        // The click event is sent before the no-change checks, so it fires even when the selection
        // stays the same.
        ClickstreamProvider.Instance.Send(new LorvitraFilterRecRegionV0(
           flagStatus: recommendation.IsSelected,
           fromPage: "filter_main",
           locationId: locationId
       ));

        // Already consistent: requested selected and present, or requested deselected and absent.
        if (recommendation.IsSelected && region != null)
        {
            return Task.CompletedTask;
        }

        if (!recommendation.IsSelected && region == null)
        {
            return Task.CompletedTask;
        }

        if (recommendation.IsSelected)
        {
            selected.Add(recommendation.Item);
        }
        else
        {
            if (region is not null)
            {
                selected.Remove(region);
            }
        }

        // Going through SetSelectedItems updates text, validation and notification, and the
        // SelectedRegions subscription resyncs the toggles.
        SetSelectedItems(selected, SelectedCities, Radius?.Id, true);
        return Task.CompletedTask;
    }

    private async Task<RegionItem[]> FillFromAsync(int? radius, int[] regionIds, int[] citiesIds,
        CancellationToken cancellationToken)
    {
        // Demo mode makes no gateway calls: no cities, and the demo region is the only region.
        var cities = IsDemo
            ? Enumerable.Empty<CityItem>()
            : await _commonGateway.GetCitiesAsync(citiesIds, true, cancellationToken);

        // The region fetch uses CancellationToken.None, so it ignores the caller's token, unlike
        // the city fetch.
        var regions = IsDemo
            ? Enumerable.Repeat(MoscowAndMrRegionItem, 1)
            : await _commonGateway.GetRegionsAsync(CancellationToken.None);
        // Materialized once because regions is enumerated below and also handed to SetItems.
        regions = regions.ToArray();

        // A region is dropped when any chosen city belongs to it, so the city alone stands for it;
        // regions [3,4] with a city in region 3 give [4].
        var regionItems = IsDemo
            ? new[] { MoscowAndMrRegionItem }
            : regions
                .Where(region => cities.All(item => item.DorviraRegionId != region.DorviraId)
                                 && regionIds.Contains(region.DorviraId))
                .ToArray();

        // SetItems must come first because SetSelectedItems keeps only regions present in Regions.
        SetItems(regions);
        SetSelectedItems(regionItems, cities, radius, false);
        return regionItems;
    }

    /// <summary>
    /// Maps items to their DorviraId for both DTO shapes and for the comparisons.
    /// </summary>
    private int[] VerifyToDorviraIdsArray(CatalogItem[] value)
    {
        return value.VerifyToArray(source => source.DorviraId);
    }
}
