/*
 * Lets the user pick the region for a postponed-publication service and returns the chosen region
 * as the page's navigation result. Prepare stores the navigation parameter, and LoadItemsAsync
 * reads it when the page first appears. Loading joins priced region ids from the services manager
 * with the stored regions from the gateway. The current region is shown apart from the list and
 * left out of it. Search text rebuilds Items from the loaded regions, and picking an item either
 * asks for confirmation and changes the region through the services manager, or sets the result
 * and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Services;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Gateway;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.PostponedPublication.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.PostponedPublication;

public class PostponedRegionPageViewModel : BasePageViewModel<SelectRegionPageViewModelNavigationParameter, SelectRegionPageViewModelNavigationResult>
{
    private readonly ICommonGateway _commonGateway;
    private readonly IDialogsService _dialogsService;
    private readonly IServicesManager _servicesManager;

    /// <summary>
    /// Sorted by name; it stays null until loading finishes, which OnSearchTextChanged treats as
    /// "nothing to filter yet".
    /// </summary>
    private PostponedRegionItem[] _allRegions;
    private bool _isAllowChangeRegion;
    private SelectRegionPageViewModelNavigationParameter _parameter;
    private PostponedRegionItem _selectedRegion;

    public PostponedRegionPageViewModel(ICommonGateway commonGateway, IDialogsService dialogsService, IServicesManager servicesManager)
    {
        _commonGateway = commonGateway;
        _dialogsService = dialogsService;
        _servicesManager = servicesManager;

        CancelSearchCommand = this.CreateCommandFromAction(CancelSearch);
        ChangeRegionCommand = this.CreateCommandFromTask(ChangeRegionAsync);

        // Skip(1) drops the value WhenAnyValue emits on subscribing; throttling and
        // DistinctUntilChanged then rebuild the list only for text that settled for 100 ms and
        // actually changed.
        this.WhenAnyValue(vm => vm.SearchText).Skip(1).ThrottleMs(100).DistinctUntilChanged().Subscribe(OnSearchTextChanged).DisposeWith(SubscriptionDisposables);

        IsFirstAppearingObservable.ToSignal().InvokeCommand(this.CreateCommandFromTask(LoadItemsAsync)).DisposeWith(SubscriptionDisposables);

        // Buffer(2, 1) pairs each SelectedItem with the one before it, so the previous item is
        // deselected and the new one selected; with the throttle, only the last pair within 100 ms
        // is applied.
        this.WhenAnyValue(p => p.SelectedItem).Buffer(2, 1).Select(b => (b[0], b[1])).Throttle(TimeSpan.FromMilliseconds(100)).ObserveOn(RxApp.MainThreadScheduler).Subscribe(item =>
        {
            if (item.Item1 != null)
            {
                item.Item1.IsSelected = false;
            }

            if (item.Item2 != null)
            {
                item.Item2.IsSelected = true;
            }
        }).DisposeWith(SubscriptionDisposables);
    }

    public MvxThreadSafeObservableCollection<RegionItemViewModel> Items { get; } = new();
    public ICommand CancelSearchCommand { get; }
    public ICommand ChangeRegionCommand { get; }

    [Reactive] public string SelectedRegion { get; private set; }
    [Reactive] public string SelectedRegionPrice { get; private set; }
    [Reactive] public SelectableItemVm<PostponedRegionItem> SelectedItem { get; private set; }
    [Reactive] public bool IsSearchMode { get; set; }
    [Reactive] public string SearchText { get; set; }
    [Reactive] public bool IsEnable { get; set; }
    public GetPaymentInfoResponse Info { get; set; }
    public string Message { get; set; }

    public override void Prepare(SelectRegionPageViewModelNavigationParameter parameter)
    {
        _parameter = parameter;

        _isAllowChangeRegion = _parameter.IsAllowChangeRegion;
        // IsEnable is true only when both flags agree: allow=true and multiple=true gives true,
        // while allow=true and multiple=false gives false.
        IsEnable = _parameter is {IsAllowChangeRegion: true, IsMultipleChangeRegion: true} or {IsAllowChangeRegion: false, IsMultipleChangeRegion: false};
    }

    private async Task LoadItemsAsync()
    {
        MainContentState.IsBusy = true;

        var addedRegion = await _servicesManager.GetRegionsIdsAsync(_parameter.PostponedDuration);

        var storedRegions = (await _commonGateway.GetRegionsAsync()).VerifyToArray();

        // For each priced entry, every stored region is projected with that entry's price and only
        // the one whose Id equals RegionId is kept, so entries without a stored region add nothing
        // and a repeated RegionId adds the region twice.
        var regions = addedRegion?.SelectMany(a => storedRegions.Select(c => new PostponedRegionItem
        {
            DorviraId = c.DorviraId,
            CitiesCount = c.CitiesCount,
            Id = c.Id,
            Name = c.Name,
            PrepositionalName = c.PrepositionalName,
            SortIndex = c.SortIndex,
            Price = a.Price
        }).Where(b => b.Id == a.RegionId)).VerifyToArray();
        // Only the first id in SelectedRegionIds counts; that region is shown through
        // SelectedRegion and SelectedRegionPrice and is excluded from Items here and in every
        // search rebuild.
        _selectedRegion = regions?.FirstOrDefault(item => item.Id == _parameter.SelectedRegionIds.FirstOrDefault());
        SelectedRegion = _selectedRegion?.Name;
        SelectedRegionPrice = _selectedRegion?.Price.ToPrice();

        _allRegions = regions.OrderBy(a => a.Name).VerifyToArray();

        var items = _allRegions.Where(a => a.Id != _selectedRegion?.Id).Select(item => new RegionItemViewModel(item, IsEnable, !_isAllowChangeRegion, SelectItemAsync));

        Items.AddRange(items);

        // Text typed while the list was loading is applied now that the regions are known.
        if (!SearchText.IsNullOrEmpty())
            OnSearchTextChanged(SearchText);

        MainContentState.IsBusy = false;
    }

    private async Task SelectItemAsync(SelectableItemVm<PostponedRegionItem> item)
    {
        SelectedItem = item;

        // When changes are allowed and may be repeated, the pick is not final: the confirm action
        // asks the services manager to change the region and sets the result and closes only if
        // that call returns true.
        if (_isAllowChangeRegion && _parameter.IsMultipleChangeRegion)
        {
            await _dialogsService.NewConfirmAsync("881e53b5-23dd-4226-b393-b5a929938f93",
                $"Изменить регион действия услуги на {item.DisplayName}?",
                "Сразу покажем объявления из нового региона. Если что, сможете поменять.",
                "Изменить",
                async () =>
                {
                    if (await _servicesManager.ChangeRegionAsync(item.Item.Id))
                    {
                        SetInfoRegion(item.Item);
                        await _dialogsService.ToastAsync("Регион для «Авито до\u00A0публикации» изменился");
                        await CloseAsync();
                    }
                },
                "Назад");

            SelectedItem = item;

            // Returning here leaves the page open, so backing out of the dialog keeps the user on
            // the list.
            return;
        }

        SelectedItem = item;
        SetInfoRegion(item.Item);
        await CloseAsync();
    }

    /// <summary>
    /// Builds a one-region result and starts closing the page without waiting for it.
    /// </summary>
    private void SetInfoRegion(PostponedRegionItem item)
    {
        SelectedRegion = item.Name;
        var result = new SelectRegionPageViewModelNavigationResult(new[] {item});
        SetResult(result);
        CloseAsync().FireAndForget();
    }

    private void OnSearchTextChanged(string value)
    {
        if (_allRegions == null)
        {
            return;
        }

        if (value.IsNullOrEmpty())
        {
            var item = _allRegions.Where(a => a.Id != _selectedRegion?.Id).Select(item => new RegionItemViewModel(item, IsEnable, !_isAllowChangeRegion, SelectItemAsync));
            Items.ReplaceWith(item);
            return;
        }

        // Matches names as case-insensitive substrings under the invariant culture; a region with
        // a null name never matches, and the selected region stays excluded.
        var findResults = _allRegions.Where(item => item.Name?.Contains(value, StringComparison.InvariantCultureIgnoreCase) ?? false).ToArray().Where(a => a.Id != _selectedRegion?.Id)
            .Select(item => new RegionItemViewModel(item, IsEnable, !_isAllowChangeRegion, SelectItemAsync));

        Items.ReplaceWith(findResults);
    }

    private void CancelSearch()
    {
        // Clearing SearchText goes through the throttled subscription, which restores the full
        // list once _allRegions is loaded.
        SearchText = null;
        IsSearchMode = false;
    }

    private async Task ChangeRegionAsync()
    {
        // The command acts only when repeated changes are off: it explains how to get that option,
        // and the dialog's action sends a clickstream event and opens the postponed publication
        // page.
        if (!_parameter.IsMultipleChangeRegion)
        {
            await _dialogsService.NewConfirmAsync("47ab4b6d-aa6f-4006-a1c4-401c7e9dd241",
                "Если хотите изменять регион действия услуги, при\u00A0следующей покупке включите опцию «Возможность менять регион»",
                null,
                "Узнать подробнее",
                () =>
                {
                    ClickstreamProvider.Instance.Send(new LorvitraDelayProlongV0());
                    return NavigationManager.ShowPostponedPublicationPageAsync();
                });
        }
    }
}
