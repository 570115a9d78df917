/*
 * Shows the user's favorite cars in a paged CarAdvertsViewModel and lets them pick one to add to
 * the garage. The first page comes from the cars preloaded into the navigation parameter, and
 * later pages are fetched through ConstUtils. Picking a car opens the purchase-details page. When
 * that page returns a result, the favorite id is recorded and this page closes with the ids and
 * purchase details as its result. Closing without a result sends a "close" event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Favorite;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.AddMyCar
{
    public class FromFavoritesPageViewModel : BasePageViewModel<AddMyCarFromFavoritesPageNavigationParameter, AddMyCarFromFavoritesPageViewModelResult>
    {
        private readonly IFavoriteManager _favoriteManager;
        private readonly ISettingsService _settingsService;

        private AddMyCarFromFavoritesPageNavigationParameter _parameter;
        private ReactiveUI.ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> _showActionsCommand;
        /// <summary>
        /// Ids of picked favorites. CloseWithResult copies them into the result's FavoritesToAdd
        /// array.
        /// </summary>
        private List<int> _idsToAdd;

        public FromFavoritesPageViewModel(IFavoriteManager favoriteManager, ISettingsService settingsService)
        {
            _favoriteManager = favoriteManager;
            _settingsService = settingsService;
            _idsToAdd = new List<int>();

            // One command instance is shared by every item view model created in
            // LoadFavoritesAsync.
            _showActionsCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(ShowActionsAsync);
        }

        [Reactive]
        public bool IsEmpty { get; private set; }

        [Reactive]
        public CarAdvertsViewModel CarAdvertsViewModel { get; private set; }

        public override void Prepare(AddMyCarFromFavoritesPageNavigationParameter parameter)
        {
            _parameter = parameter;

            // With a null parameter, no CarAdvertsViewModel is created and nothing is loaded.
            if (parameter == null)
                return;

            // Passes the page size and the loader, then runs the refresh command at once to load
            // the first page.
            CarAdvertsViewModel = new CarAdvertsViewModel(
                parameter.CountPerLoad,
                LoadFavoritesAsync,
                null,
                null,
                true,
                "my_auto_from_favorites");

            CarAdvertsViewModel.RefreshCommand.InvokeCommand();
        }

        private async Task<IEnumerable<ISearchResultItemViewModel>> LoadFavoritesAsync(int start, int count)
        {
            // Offset 0 reuses the preloaded list when a parameter exists, so the first page is not
            // requested twice. Any other offset is fetched.
            IEnumerable<CarModelDto> preloaded = start == 0 && _parameter != null
                ? _parameter.PreloadedCars
                : await ConstUtils.GetFavoritesForGarageAsync(_settingsService, _favoriteManager, start, count);

            // IsEmpty is true only if this batch is null or empty and no items are shown yet. For
            // example, a first load with 0 preloaded cars gives true, while an empty second page
            // after 20 shown items gives false.
            IsEmpty = preloaded.IsNullOrEmpty() && CarAdvertsViewModel?.Items.IsNullOrEmpty() != false;

            // A null batch returns null. Each car becomes a favorites-type item with contact, hide
            // and favorite controls turned off.
            return preloaded?.Select(x => new SearchResultItemViewModel(x, false, SearchResultItemViewModel.SearchResultItemPageType.Favorites)
            {
                ShowActionsCommand = _showActionsCommand,
                ContactType = AdvertContactTypes.None,
                IsHideEnabled = false,
                IsFavoriteHidden = true
            });
        }

        private async Task<SearchResultCarActionsPageNavigationResult> ShowActionsAsync(SearchResultItemViewModel advert)
        {
            // Items without a favorite id are ignored.
            int? favoriteId = advert.GetModel.Favorite?.Id;

            if (favoriteId is null)
                return null;

            // The purchase-details page opens with a fresh, empty container.
            var accessGarageCarDto = new MyCarPurchaseDetailsPageNavigationParameter
            {
                PurchaseDetails = new PurchaseDetailsContainer()
            };
            
            MyCarPurchaseDetailsViewModelResult result =
                await NavigationManager.ShowMyCarPurchaseDetailsPageAsync(accessGarageCarDto);
            
            // If purchase details are cancelled, nothing is recorded and the list stays open.
            if (result == null)
                return null;
            SettingsService.UpdateGarageAfterAdding = true;
            _idsToAdd.Add(favoriteId.Value);
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarActionV0("add_item", "favorites"));

            // The command's own return value is always null. The outcome reaches the caller
            // through this page's result.
            CloseWithResult(result.PurchaseDetails);
            return null;
        }

        private void CloseWithResult(PurchaseDetailsContainer purchaseDetails)
        {
            var result = new AddMyCarFromFavoritesPageViewModelResult
            {
                FavoritesToAdd = _idsToAdd.ToArray(),
                PurchaseDetails = purchaseDetails
            };

            SetResult(result);

            // The result is set before closing, so CloseAsync sees a non-null Result and skips the
            // "close" event.
            CloseCommand.InvokeCommand();
        }

        protected override Task CloseAsync()
        {
            if (Result == null)
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarActionV0("close", "favorites"));

            return base.CloseAsync();
        }
    }
}
