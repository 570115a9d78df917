/*
 * Drives a region and city picker page. Prepare stores the navigation parameter, and the first
 * appearance then loads regions and their cities from the gateway on a background scheduler into
 * one expandable group. Changes to the selection count recompute whether a radius may be chosen,
 * sync the recommended-region shortcuts and optionally preview the result count through the region
 * filter. Apply builds a result where fully selected regions are listed as regions and partly
 * selected ones as their chosen cities, then closes the page. Prepare must run before loading,
 * since loading reads the stored parameter.
 */
using System.Reactive.Disposables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Filters;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Gateway;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Common.Spinner;
using Galralio.Core.ViewModels.Controls.ExpandedCollectionView;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Filter;

public class SelectRegionPageViewModel : BasePageViewModel<SelectRegionPageViewModelNavigationParameter, SelectRegionPageViewModelNavigationResult>
{
    /// <summary>
    /// Upper bound on how many cities are attached under each region header when items are built.
    /// </summary>
    private const int RegionCitiesCount = 50;
    /// <summary>
    /// Single root group that holds every region header; its header action runs the
    /// apply-all-regions command.
    /// </summary>
    private readonly GroupHeaderExpandableSelectableItemVm<object, RegionItem, CityItem> _allRegionsGroupHeaderItemViewModel;
    private readonly ICommonGateway _commonGateway;
    private readonly IDialogsService _dialogsService;
    private readonly IDictionaryManager _dictionaryManager;
    /// <summary>
    /// Assigned in Prepare and read by loading, selection handling and result building, so those
    /// paths depend on Prepare having run.
    /// </summary>
    private SelectRegionPageViewModelNavigationParameter _parameter;

    /// <summary>
    /// Snapshot of the region filter's selection taken in Prepare; CalculateItemsCount writes it
    /// back after each preview so the shared filter keeps its pre-page state until Apply.
    /// </summary>
    private RegionItem[]? _initialRegions;
    private CityItem[]? _initialCities;
    private int? _initialRadiusId;

    [Reactive]
    public bool CanSelectRadius { get; private set; }

    /// <summary>
    /// True whenever the parameter carries an excluded-regions collection, even an empty one.
    /// </summary>
    public bool HasExcludedRegions { get; private set; }
    [Reactive]
    public string ApplyText { get; private set; }
    
    [Reactive] 
    public FilterActionsViewModel? FilterActionsViewModel { get; private set; }

    public ICommand ClearCommand { get; }

    public ICommand ApplyCommand { get; }

    public ICommand ApplyAllRegionsCommand { get; }

    public ICommand NavigateSearchRegionCommand { get; }
    /// <summary>
    /// Shortcut entries for recommended regions; each wraps the same header instance that sits in
    /// the main list, so toggling one selects the real region.
    /// </summary>
    [Reactive]
    public SelectableItemVm<HeaderExpandableSelectableItemVm<RegionItem, CityItem>>[] RegionsNearby { get; private set; } = Array.Empty<SelectableItemVm<HeaderExpandableSelectableItemVm<RegionItem, CityItem>>>();

    public ExpandedCollectionViewViewModel ExpandedCollectionViewViewModel { get; }

    public SpinnerControlViewModel<ConstantModelDto> RadiusControlControlViewModel { get; }

    public SelectRegionPageViewModel(
        ICommonGateway commonGateway,
        IDictionaryManager dictionaryManager,
        IDialogsService dialogsService,
        IFiltersManager filtersManager)
    {
        _commonGateway = commonGateway;
        _dictionaryManager = dictionaryManager;
        _dialogsService = dialogsService;

        ExpandedCollectionViewViewModel = new ExpandedCollectionViewViewModel();

        RadiusControlControlViewModel = new SpinnerControlViewModel<ConstantModelDto>();
        // The spinner label is the first space-separated token of each radius name, e.g. a name of
        // "10 km" is shown as "10".
        RadiusControlControlViewModel.SetItems(_dictionaryManager.Radius.Data, item => item.Name.Split(" ")[0]);

        NavigateSearchRegionCommand = this.CreateCommandFromTask(NavigateSearchRegionAsync);
        ApplyCommand = this.CreateCommandFromTask(ApplyAsync);
        ApplyAllRegionsCommand = this.CreateCommandFromTask(ApplyAllRegionsAsync);
        ClearCommand = this.CreateCommandFromAction(Clear);

        // The all-regions header gets a placeholder object as its model because it represents no
        // single region.
        _allRegionsGroupHeaderItemViewModel = new GroupHeaderExpandableSelectableItemVm<object, RegionItem, CityItem>("Все регионы", new object(), ApplyAllRegionsCommand);

        // WhenAnyValue emits the current count on subscription; Skip(1) drops that initial value
        // so the handler runs only for later selection changes.
        ExpandedCollectionViewViewModel
            .WhenAnyValue(vm => vm.SelectedItemsCount)
            .Skip(1)
            .DelayMs(RegionCitiesCount)
            .Subscribe(SelectedItemsChanged)
            .DisposeWith(SubscriptionDisposables);

        // Items load once, on the first appearance, on the task pool scheduler so the gateway
        // calls stay off the UI thread.
        IsFirstAppearingObservable
            .ToSignal()
            .ObserveOn(RxApp.TaskpoolScheduler)
            .InvokeCommand(this.CreateCommandFromTask(LoadItemsAsync))
            .DisposeWith(SubscriptionDisposables);
    }

    public override void Prepare(SelectRegionPageViewModelNavigationParameter parameter)
    {
        _parameter = parameter;

        // A missing radius falls back to id 0, so the spinner selects whichever item has Id 0.
        var radius = parameter.Radius ?? 0;
        RadiusControlControlViewModel.SetSelectedItem(item => item.Id == radius);

        HasExcludedRegions = _parameter.ExcludedRegions is not null;
        FilterActionsViewModel = parameter.RegionFilter?.FilterActionsViewModel;

        // The apply label differs depending on whether the page was opened with filter actions
        // (the quick filter flow) or without them.
        ApplyText = FilterActionsViewModel is not null ? "Показать" : "Применить";
        // Copied to arrays so later changes to the filter's own collections do not alter the
        // snapshot used for restoring.
        _initialRegions = parameter.RegionFilter?.SelectedRegions?.ToArray();
        _initialCities = parameter.RegionFilter?.SelectedCities?.ToArray();
        _initialRadiusId = parameter.RegionFilter?.Radius?.Id;
    }

    private async Task LoadItemsAsync()
    {
        var groupItem = _allRegionsGroupHeaderItemViewModel;

        var regions = (await _commonGateway.GetRegionsAsync()).ToArray();

        // Missing id lists become empty sets, so the lookups below need no null checks.
        var selectedCitiesIds = _parameter.SelectedCityIds?.ToHashSet() ?? new HashSet<int>(0);
        var selectedRegionsIds = _parameter.SelectedRegionIds?.ToHashSet() ?? new HashSet<int>(0);

        var recommendedRegions = _parameter?.RecommendedRegions ?? Array.Empty<Models.RestResponses.FilterModels.RecommendedRegionDto>();
        // Cities for all regions are fetched in one request and then grouped per region in memory
        // by their region id.
        var cities = (await _commonGateway.GetRegionCitiesAsync(regions.Select(region => region.DorviraId).ToArray()).ConfigureAwait(false)).ToArray();

        var regionsNearby = new List<SelectableItemVm<HeaderExpandableSelectableItemVm<RegionItem, CityItem>>>();

        // Builds one region header: it is disabled when excluded, and its cities are attached with
        // the chosen ones placed first. Recommended regions are also registered as shortcut
        // entries.
        HeaderExpandableSelectableItemVm<RegionItem, CityItem> MapRegions(RegionItem region)
        {
            var item = new HeaderExpandableSelectableItemVm<RegionItem, CityItem>(region.Name, region)
            {
                IsDisabled = CalculateExcludedRegionItemOrder(region) == -1
            };

            // A region whose id is in the selected-region set counts as fully chosen, so every one
            // of its cities starts selected.
            var allCitiesSelected = selectedRegionsIds.Contains(region.DorviraId);

            // Selected cities are sorted first before the cap, so a selected city is never cut off
            // unless a region has more selected cities than the cap allows.
            var innerItems = cities
                .Where(city => city.DorviraRegionId == region.DorviraId)
                .Select(city => new
                {
                    City = city,
                    IsSelected = allCitiesSelected || selectedCitiesIds.Contains(city.DorviraId)
                })
                .OrderByDescending(ac => ac.IsSelected)
                .Take(RegionCitiesCount)
                .Select(ac => new ExpandedSelectableItemVm<CityItem>(ac.City.Name, ac.City)
                {
                    IsSelected = ac.IsSelected
                })
                .ToArray();

            item.SetItems(innerItems);

            // The shortcut starts selected only when the whole region was selected, not when just
            // some of its cities were.
            if (recommendedRegions.Any(b => b.Id == region.DorviraId))
            {
                var vm = new SelectableItemVm<HeaderExpandableSelectableItemVm<RegionItem, CityItem>>(item, item.DisplayName,
                    RecommendedRegionSelectionChanged)
                {
                    IsSelected = allCitiesSelected
                };
                regionsNearby.Add(vm);
            }

            return item;
        }
        
        // Ranks a region for sorting: -1 if excluded, 1 if it or any of its cities is selected,
        // otherwise 0.
        int CalculateExcludedRegionItemOrder(RegionItem region)
        {
            if (_parameter.ExcludedRegions?.Contains(region.DorviraId) ?? false)
                return -1;

            if (selectedRegionsIds.Contains(region.DorviraId) || cities.Any(city => city.DorviraRegionId == region.DorviraId && selectedCitiesIds.Contains(city.DorviraId)))
                return 1;

            return 0;
        }

        // Regions are ordered by SortIndex descending; the first five keep that order and the rest
        // follow alphabetically.
        var result = regions
            .OrderByDescending(region => region.SortIndex)
            .ToArray();

        var firstFive = result.Take(5);
        var other = result.Skip(5);

        // LINQ's ordering is stable, so sorting by rank keeps the order above within each rank.
        // For example, a selected region that was twentieth alphabetically moves into the top
        // group, while excluded regions drop to the end.
        var orderedRegions = firstFive
            .Concat(other.OrderBy(region => region.Name))
            .Select(region => new
            {
                Region = region,
                Order = CalculateExcludedRegionItemOrder(region)
            })
            .OrderByDescending(ar => ar.Order)
            .Select(ar => MapRegions(ar.Region))
            .ToArray();

        groupItem.SetItems(orderedRegions);

        RegionsNearby = regionsNearby.ToArray();

        // The single root group is handed to the collection view; the meaning of the second
        // argument is defined by that view model.
        await ExpandedCollectionViewViewModel.SetItemsAsync(
            new GroupHeaderExpandableSelectableItemVm<object, RegionItem, CityItem>[]
            {
                groupItem
            },
            true);
    }

    /// <summary>
    /// Marks a shortcut as selected exactly when its header instance is among the fully selected
    /// regions, comparing by reference.
    /// </summary>
    private void SelectRecommendations()
    {
        var selectedRegions = GetSelectedRegions()?.ToArray();

        foreach (var region in RegionsNearby)
        {
            region.IsSelected = selectedRegions?.Any(a => a == region.Item) ?? false;
        }
    }

    /// <summary>
    /// Radius eligibility and shortcut sync always run; the count preview runs only when a region
    /// filter was supplied.
    /// </summary>
    private void SelectedItemsChanged(int count)
    {
        SetCanSelectRadius(count);

        SelectRecommendations();

        if (_parameter.RegionFilter is null)
            return;

        CalculateItemsCount();
    }

    private void CalculateItemsCount()
    {
        // Previews need both a filter-changed callback and a region filter; without either nothing
        // is written to the filter.
        if (FilterActionsViewModel?.ShowActionViewModel?.OnFilterChangedCallbackCommand is null
            || _parameter.RegionFilter is null)
            return;

        // Passing false builds a result from the current selection rather than the all-regions
        // result, and the radius is left unset here.
        var closeResult = BuildResult(false);

        // The current selection is written into the shared filter only for the callback, then the
        // snapshot from Prepare is restored. Dropping the restore would leave unapplied choices in
        // the filter if the page is closed without Apply.
        _parameter.RegionFilter.SetSelectedItems(closeResult.SelectedRegions.VerifyToArray(), closeResult.SelectedCities.VerifyToArray(), closeResult.SelectedRadius?.Id);

        FilterActionsViewModel
            .ShowActionViewModel
            .OnFilterChangedCallbackCommand
            .InvokeCommand();

        _parameter.RegionFilter.SetSelectedItems(_initialRegions, _initialCities, _initialRadiusId);
    }

    private async Task NavigateSearchRegionAsync()
    {
        ClickstreamProvider.Instance.Send(new LorvitraFilterSearchV0("region"));

        // Only selected city ids are passed to the search page; selected region headers are not
        // included.
        var parameter = new SearchRegionPageViewModelNavigationParameter(ExpandedCollectionViewViewModel
                .SelectedItems
                .Where(item => item is ExpandedSelectableItemVm<CityItem>)
                .Select(item => ((ExpandedSelectableItemVm<CityItem>) item).Model.DorviraId)
                .VerifyToArray(),
            _parameter.ExcludedRegions);

        // The search page can return either a city or a whole region in SelectedCity, and each
        // kind is handled separately below.
        var result = await NavigationManager.NavigateAsync<SearchRegionPageViewModel, SearchRegionPageViewModelNavigationParameter, SearchRegionPageViewModelNavigationResult>(parameter);

        if (result?.SelectedCity is not null)
        {
            if (result.SelectedCity is CityItem cityItem)
            {
                ExpandedCollectionViewViewModel.ForEach(item =>
                {
                    // A city already in the list is simply marked selected.
                    if (item is ExpandedSelectableItemVm<CityItem> selectableCity && selectableCity.Model.DorviraId == cityItem.DorviraId)
                    {
                        item.IsSelected = true;
                        return true;
                    }

                    if (item is HeaderExpandableSelectableItemVm<RegionItem, CityItem> regionItemVm &&
                        cityItem.DorviraRegionId == regionItemVm.Model.DorviraId)
                    {
                        // A city missing under its region header, for example one left out by the
                        // per-region cap, is added there already selected.
                        if (regionItemVm.Items.Cast<ExpandedSelectableItemVm<CityItem>>().FirstOrDefault(city => city.Model.DorviraId == cityItem.DorviraId) == null)
                        {
                            ExpandedCollectionViewViewModel.AddInnerItem(
                                new ExpandedSelectableItemVm<CityItem>(cityItem.Name, cityItem)
                                {
                                    IsSelected = true
                                }, regionItemVm);

                            return true;
                        }
                    }

                    return false;
                });

                return;
            }

            if (result.SelectedCity is RegionItem regionItem)
            {
                // A returned region selects its header together with all of its cities.
                ExpandedCollectionViewViewModel.ForEach(item =>
                {
                    if (item is HeaderExpandableSelectableItemVm<RegionItem, CityItem> regionItemVm &&
                        regionItemVm.Model.DorviraId == regionItem.DorviraId)
                    {
                        regionItemVm.SelectAll(true);

                        return true;
                    }

                    return false;
                });

                return;
            }
        }
    }

    /// <summary>
    /// Allows a radius only for a single city: at most one region header and exactly one city among
    /// the selected items. For example, one city gives 0 regions and 1 city, which is allowed,
    /// while two cities stop the loop at 2 and disallow it. More than three selected items disallow
    /// it without counting.
    /// </summary>
    private void SetCanSelectRadius(int count)
    {
        var selectedRegionsCount = 0;
        var selectedCitiesCount = 0;

        if (count > 3)
        {
            CanSelectRadius = false;
            return;
        }

        foreach (var item in ExpandedCollectionViewViewModel.SelectedItems)
        {
            if (item is HeaderExpandableSelectableItemVm<RegionItem, CityItem>)
            {
                selectedRegionsCount++;
                continue;
            }

            if (item is ExpandedSelectableItemVm<CityItem>)
                selectedCitiesCount++;

            // These early exits only shorten the loop; once either count passes 1 the result is
            // already false.
            if (selectedRegionsCount > 1)
                break;

            if (selectedCitiesCount > 1)
                break;
        }

        CanSelectRadius = selectedRegionsCount <= 1 && selectedCitiesCount == 1;

    }

    private async Task ApplyAsync()
    {
        await ApplyAsync(false);
    }

    private async Task ApplyAllRegionsAsync()
    {
        await ApplyAsync(true);
    }

    /// <summary>
    /// Shared by the normal apply and the all-regions header; the flag picks between the current
    /// selection and an empty all-regions result.
    /// </summary>
    private async Task ApplyAsync(bool allRegions)
    {
        if (_parameter.NeedRequestForConfirm)
        {
            var result = await _dialogsService.NewConfirmAsync("region", "Поменять регион в названиях выбранных поисков?", null, "Да", null, "Нет");

            // Only a false answer cancels; any other answer continues with applying.
            if (result is false)
                return;
        }

        var closeResult = BuildResult(allRegions);

        // The spinner value is attached only when a radius is allowed, so results with several
        // cities or regions carry no radius.
        if (CanSelectRadius)
            closeResult.SelectedRadius = RadiusControlControlViewModel.SelectedItem!.Item;

        // The result is set before the close command runs, so it is available when the page
        // closes.
        SetResult(closeResult);

        if (FilterActionsViewModel is not null)
            ClickstreamProvider.Instance.Send(new LorvitraFilterShowV0(data: closeResult.SelectedRegions.VerifyToIdsArray(), type: "region"));
        
        await CloseCommand.ExecuteAsync();
    }

    private SelectRegionPageViewModelNavigationResult BuildResult(bool allRegions)
    {
        SelectRegionPageViewModelNavigationResult result;
        // Fully selected regions go into the region list, and only partly selected regions
        // contribute their chosen cities. For example, a region with 2 of 3 cities chosen yields 2
        // cities and no region, while 3 of 3 yields the region alone.
        if (allRegions is false)
        {
            var selectedRegionsHeaders = GetSelectedRegions();

            IEnumerable<ExpandedSelectableItemVm<CityItem>> selectedCities = ExpandedCollectionViewViewModel
                .SelectedItems
                .Where(item =>
                {
                    if (item is not HeaderExpandableSelectableItemVm<RegionItem, CityItem> regionVm)
                        return false;

                    var selectedCount = regionVm.Items.Count(item2 => item2.IsSelected);
                    return selectedCount > 0 && selectedCount < regionVm.Items.Count;
                })
                .Cast<HeaderExpandableSelectableItemVm<RegionItem, CityItem>>()
                .SelectMany(item => item.Items)
                .Where(item => item is ExpandedSelectableItemVm<CityItem> && item.IsSelected)
                .Cast<ExpandedSelectableItemVm<CityItem>>();

            result = new SelectRegionPageViewModelNavigationResult(
                selectedRegionsHeaders.Select(item => item.Model!),
                selectedCities.Select(item => item.Model));
        }
        else
        {
            // Both lists are null, which is the all-regions result.
            result = new SelectRegionPageViewModelNavigationResult(null, null);
        }

        return result;
    }

    /// <summary>
    /// A selected header counts as a region only when all its city items are selected; a header
    /// with no city items passes this check trivially.
    /// </summary>
    private IEnumerable<HeaderExpandableSelectableItemVm<RegionItem, CityItem>> GetSelectedRegions()
    {
        return ExpandedCollectionViewViewModel
            .SelectedItems
            .Where(item => item is HeaderExpandableSelectableItemVm<RegionItem, CityItem> regionVm && regionVm.Items.All(item2 => item2.IsSelected))
            .Cast<HeaderExpandableSelectableItemVm<RegionItem, CityItem>>();
    }

    private Task RecommendedRegionSelectionChanged(SelectableItemVm<HeaderExpandableSelectableItemVm<RegionItem, CityItem>> recommendedRegion)
    {
        var isSelected = recommendedRegion.IsSelected;
        // Mirrors the shortcut's state onto the shared header, which selects or clears the region
        // in the main list as well.
        recommendedRegion.Item.IsSelected = isSelected;
        
        // The analytics filter id tells the quick filter flow apart from the full region filter.
        var filterId = FilterActionsViewModel is null ? "filter_region" : "filter_region_fast";
        ClickstreamProvider.Instance.Send(new LorvitraFilterRecRegionV0(isSelected, filterId, recommendedRegion.Item.Model?.DorviraId));

        return Task.CompletedTask;
    }

    private void Clear()
    {
        // Clearing selection raises a count change, which in turn re-runs the radius and shortcut
        // updates through the subscription.
        ExpandedCollectionViewViewModel.ClearSelection();
    }
}
