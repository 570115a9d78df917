/*
 * Builds the action menu for a car advert from the navigation parameter; a tap stores the chosen
 * action as the overlay result and hides the overlay. UpdateData appends entries to ItemsList
 * depending on the source page and on whether the advert is hidden, in favorites or on a market
 * page. A hidden advert gets only the restore entry.
 */
using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Search.Items;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Reactive;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;

namespace Galralio.Core.ViewModels.Search;

public class CarDetailActionsPageViewModel : BaseOverlayVm<CarDetailActionsPageNavigationParameter,CarDetailActionsPageNavigationResult>
{
    public ObservableCollection<SearchResultCarActionsItemViewModel> ItemsList { get; } = new();

    public CarDetailActionsPageViewModel()
    {
        TapCommand = ReactiveCommand.CreateFromTask<SearchResultCarActionsItemViewModel>(OnTap);
    }

    public ReactiveCommand<SearchResultCarActionsItemViewModel, Unit> TapCommand { get; }

    public override void UpdateData(CarDetailActionsPageNavigationParameter parameter)
    {
        // A null parameter, car detail or search result leaves the list unchanged.
        if (parameter==null)
        {
            return;
        }

        var carDetail = parameter.CarDetail;
        var searchResultCar = parameter.CarFromSearch;

        if (carDetail == null || searchResultCar == null)
        {
            return;
        }

        if (searchResultCar.IsHiddenAdvert)
        {
            ItemsList.Add(new(SearchCarResultAction.RemoveFromHidden, "Восстановить из скрытых", "excludeFromMarketMenu"));
            return;
        }
        var fromPage = parameter.FromPage;
        // Share link placement: for an empty, search or market source with the advert not in
        // favorites, it comes first; for the favorites page or a favorited advert, it comes after
        // the reminder entry. The two conditions exclude each other, so the link appears at most
        // once.
        if (fromPage == null || fromPage == "" || fromPage == "search" || fromPage == "market")
        {
            if (!searchResultCar.IsFavoriteContain)
            {
                AddShareLink();
            }
            
        }
        var favorite = carDetail.CarDetail.Favorite;
        // Added for every advert that is not hidden.
        AddSetFavoriteStatus();
        
        if (fromPage == "favorites" || searchResultCar.IsFavoriteContain)
        {
            AddShareLink();
        }
        // The note entry appears when a favorite exists or ConstUtils allows it for the source
        // page; it receives the favorite's comment, or null without a favorite.
        AddFavoriteNote(parameter, favorite);
       
        // Market pages offer a single toggle that matches IsExclude; other pages offer hiding only
        // when the advert has no favorite record.
        if (searchResultCar.PageType == SearchResultItemViewModel.SearchResultItemPageType.Market)
        {
            ItemsList.Add(searchResultCar.GetModel.IsExclude
                ? new SearchResultCarActionsItemViewModel(SearchCarResultAction.MarketInclude,
                    "Включить в расчёт", "includeToMarketMenu")
                : new SearchResultCarActionsItemViewModel(SearchCarResultAction.MarketExclude,
                    "Исключить из расчёта", "excludeFromMarketMenu"));
        }
        else
        {
            if (favorite is null)
            {
                ItemsList.Add(new(SearchCarResultAction.Hide, "Скрыть объявление", "hideAdvertMenu"));
            }
        }
    }

    private void AddShareLink()
    {
        ItemsList.Add(new(SearchCarResultAction.ShareLink, "Поделиться ссылкой", "hideAdvertMenu"));
    }

    private void AddFavoriteNote(CarDetailActionsPageNavigationParameter parameter,AdvertFavoriteModelDto? favorite)
    {
        if (favorite is not null || ConstUtils.ShowFavoriteNoteMenu(parameter.FromPage))
        {
            ConstUtils.AddFavoriteNoteMenu(favorite?.Comment, ItemsList);
        }
    }

    private void AddSetFavoriteStatus()
    {
        ItemsList.Add(new(SearchCarResultAction.SetFavoriteStatus, "Установить напоминание", "favoriteStatusMenu")); 
    }

    private Task OnTap(SearchResultCarActionsItemViewModel itemType)
    {
        // The tapped item's action becomes the overlay's result, and the returned task is the hide
        // operation.
        SetResult(new(itemType.ItemType));
        return HideAsync();
    }
}
