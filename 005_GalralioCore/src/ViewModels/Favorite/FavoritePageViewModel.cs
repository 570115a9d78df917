/*
 * Shows the user's favorite car adverts as a paged, filterable list, with a dismissible tip banner
 * and a recommendations strip shown when no favorites come back. CarAdverts pages items through
 * LoadItems, and each call refreshes the banner text and, on an empty page, the recommendations.
 * Reactive subscriptions set up in the constructor tie things together: filter changes refresh the
 * list, and IsLoaded together with CarAdverts.IsEmpty drive the empty-state flag. A listed item
 * whose IsFavoriteContain changes is removed, and a user-info feature toggle decides whether
 * recommendations are fetched. Opening a car from an empty list sets a flag so the list reloads
 * the next time the view appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using DynamicData.Binding;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Favorite;
using Galralio.Core.Managers.Recommender;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.Dto.SelectionList;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;

namespace Galralio.Core.ViewModels.Favorite
{
    public class FavoritePageViewModel : BasePageViewModel, ITabSelectionViewModelAware
    {
        #region Fields

        private const int PageSize = 15;

        private readonly IAccountManager _accountManager;
        private readonly IDialogsService _dialogsService;
        private readonly IFavoriteManager _favoriteManager;
        private readonly ISettingsService _settingsService;
        private readonly IRecommenderManager _recommenderManager;

        private readonly ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>
            _showActionsCommand;

        /// <summary>
        /// Suppresses the refresh on the first tab selection; OnCurrentTabSelected clears it after
        /// the first call.
        /// </summary>
        private bool _isFirst = true;
        /// <summary>
        /// Set when a car or the recommendations page is opened while the list is empty;
        /// ViewAppearing refreshes once and then clears it.
        /// </summary>
        private bool _reloadCarsOnAppearing;
        /// <summary>
        /// Kept apart from the reactive message properties because only MessageButton uses it, and
        /// ShowMessage requires it to be non-empty.
        /// </summary>
        private string _messageButtonLink = string.Empty;
        /// <summary>
        /// Raw recommendation models from the last LoadRecommendations call, or null before any
        /// call. Favorite removals copy their Favorite state back into these models.
        /// </summary>
        private CarModelDto[] _recommendedCars;
        /// <summary>
        /// Updated from the user-info stream; while false, LoadRecommendations returns before any
        /// request.
        /// </summary>
        private bool _hasRecommenderAB;

        #endregion

        #region Commands

        public ICommand CloseMessageCommand { get; }

        public ICommand MessageButtonCommand { get; }

        public ICommand MoreRecommendationsCommand { get; }

        public ICommand AllRecommendationsCommand { get; }

        #endregion

        #region UiProperties

        public CarAdvertsViewModel CarAdverts { get; set; }

        [Reactive]
        public bool ShowEmptyView { get; private set; }

        public FavoriteFilterViewModel Filter { get; }

        public ReactiveCommand<Unit, Unit> SelectStatusesCommand { get; }

        public ReactiveCommand<Unit, Unit> DeleteCheckedCommand { get; }

        [Reactive]
        public bool ShowMessage { get; private set; }

        [Reactive]
        public string MessageTitle { get; private set; } = string.Empty;

        [Reactive]
        public string MessageBody { get; private set; } = string.Empty;

        [Reactive]
        public string MessageButtonText { get; private set; } = string.Empty;

        [Reactive]
        public SearchResultItemViewModel[] RecommendedItems { get; private set; }

        [Reactive]
        public bool HasRecommendations { get; private set; }

        [Reactive]
        public bool IsLoading { get; private set; }

        [Reactive]
        private bool IsLoaded { get; set; }

        #endregion

        #region Constructor

        public FavoritePageViewModel(
            IAccountManager accountManager,
            IAuthorizationService authorizationService,
            IFavoriteManager favoriteManager,
            IDictionaryManager dictionaryManager,
            ISettingsService settingsService,
            IDialogsService dialogsService,
            IRecommenderManager recommenderManager)
        {
            _accountManager = accountManager;
            _settingsService = settingsService;
            _dialogsService = dialogsService;
            _favoriteManager = favoriteManager;
            _recommenderManager = recommenderManager;

            // Hands the paging over to CarAdverts, which calls LoadItems with a start and count.
            // The adverts view model is disposed with the command disposables.
            CarAdverts = new CarAdvertsViewModel(
                PageSize,
                LoadItems,
                null,
                IsFirstAppearingObservable,
                clickstreamVisibleItemType: "favorites",
                banners: Banners)
                .DisposeWith(CommandDisposables);

            Filter = new FavoriteFilterViewModel(dictionaryManager);

            // A single debounced command shared by every favorite item built in LoadItems, so a
            // double tap within 500 ms opens only one car page.
            _showActionsCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(
                ShowActionsAsync,
                null,
                true,
                false,
                debounceMs: 500);

            SelectStatusesCommand = this.CreateCommandFromTask(
                SelectStatuses,
                debounceMs: 500);

            DeleteCheckedCommand = this.CreateCommandFromTask(DeleteAsync,
                debounceMs: 500);

            MessageButtonCommand = this.CreateCommandFromAction(MessageButton, debounceMs: 500);
            CloseMessageCommand = this.CreateCommandFromAction(CloseMessage, debounceMs: 500);

            MoreRecommendationsCommand = this.CreateCommandFromTask(ShowMoreRecommendations, debounceMs: 500);
            AllRecommendationsCommand = this.CreateCommandFromTask(ShowAllRecommendations, debounceMs: 500);

            // In demo mode no subscriptions are created: filter changes, empty-view updates,
            // favorite removals and user-info toggles are all inactive, and LoadItems returns
            // null.
            if (IsDemo)
            {
                return;
            }

            Filter
                .NeedUpdate
                .ObserveOn(RxApp.MainThreadScheduler)
                .InvokeCommand(CarAdverts.RefreshCommand)
                .DisposeWith(SubscriptionDisposables);

            // ShowEmptyView depends on both IsLoaded and CarAdverts.IsEmpty, so it is recomputed
            // when either one changes.
            this
                .WhenAnyValue(a => a.IsLoaded)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => SetShowEmptyView())
                .DisposeWith(SubscriptionDisposables);

            CarAdverts
                .WhenAnyValue(a => a.IsEmpty)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => SetShowEmptyView())
                .DisposeWith(SubscriptionDisposables);

            // Watches IsFavoriteContain on every SearchResultItemViewModel currently in the list,
            // tracking items as they are added and removed. Any change of that property removes
            // the item from the list. Other item types contribute an empty stream.
            CarAdverts.Items
                .ToObservableChangeSet()
                .MergeMany(item =>
                {
                    return item is SearchResultItemViewModel searchItem ?
                        searchItem.ObservableForProperty(o => o.IsFavoriteContain) :
                        Observable.Empty<IObservedChange<SearchResultItemViewModel, bool>>();
                })
                .Select(i => i.Sender)
                .Subscribe(RemoveItemFromFavorites)
                .DisposeWith(SubscriptionDisposables);

            authorizationService
                .UserInfoObservable
                .Subscribe(HandleUserInfoUpdate)
                .DisposeWith(SubscriptionDisposables);
        }

        #endregion            

        #region Public methods

        /// <summary>
        /// A tab switch from elsewhere reloads the list, while a tap on the already active tab does
        /// not. The very first selection never reloads. The in-app communication command runs on
        /// every call, with a null argument.
        /// </summary>
        public void OnCurrentTabSelected(bool sameTab)
        {
            if (!_isFirst && !sameTab)
            {
                CarAdverts.InvokeRefresh();
            }

            _isFirst = false;

            ShowInAppCommunicationCommand.InvokeCommand<InAppCommunicationModel[]>(null);
        }

        /// <summary>
        /// Performs at most one deferred refresh for each time the flag is set.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();

            if (!_reloadCarsOnAppearing)
            {
                return;
            }

            CarAdverts.InvokeRefresh();
            _reloadCarsOnAppearing = false;
        }

        /// <summary>
        /// Leaves edit mode when the tab is left, so checkboxes are not still shown on return.
        /// </summary>
        public void OnCurrentTabUnselected()
        {
            if (CarAdverts.IsEditing)
            {
                CarAdverts.InvokeEditing();
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// A back press first closes an open app notification and is consumed if that happened;
        /// only otherwise does the base handling run.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return HidingAppNotification() || base.OnBackButtonPressed();
        }

        #endregion

        #region Private methods

        private void HandleUserInfoUpdate(UserInfoModelDto dto)
        {
            _hasRecommenderAB = dto.FeatureToggle(@"recommender_ab");
        }

        /// <summary>
        /// Called from the IsFavoriteContain stream with the item that raised the change. Null is
        /// ignored.
        /// </summary>
        private void RemoveItemFromFavorites(ISearchResultItemViewModel item)
        {
            if (item == null)
            {
                return;
            }

            CarAdverts.Items.Remove(item);

            // Removing an advert can leave a banner as the only remaining entry, which this call
            // tidies up.
            CarAdverts.RemoveBannerIfOnlyOne();

            // Keeps the recommendation models in step: the matching recommended car by Id receives
            // the item's current Favorite value, so the recommendations page shows the same state.
            // Only the first match is updated.
            if (_recommendedCars.IsNotNullOrEmpty() && item is SearchResultItemViewModel searchResultItem)
            {
                foreach (var recommendedCar in _recommendedCars)
                {
                    if (searchResultItem.Id != recommendedCar.Id)
                    {
                        continue;
                    }

                    recommendedCar.Favorite = searchResultItem.GetModel.Favorite;
                    break;
                }
            }
        }

        /// <summary>
        /// Requires at least one checked item, then asks for confirmation and deletes on the
        /// server. Only after a successful delete does it remove the items locally, sync the
        /// recommendations and leave edit mode.
        /// </summary>
        private async Task DeleteAsync()
        {
            if (!CarAdverts.IsAnyItemChecked)
            {
                return;
            }

            var items = CarAdverts.Items
                .OfType<SearchResultItemViewModel>()
                .Where(a => a.IsChecked)
                .Select(a => a.GetModel)
                .VerifyToArray();

            // The title and body switch between singular and plural wording by the number of
            // checked items, for example plural for 2 items and singular for 1.
            var confirmed = await _dialogsService.NewConfirmAsync(
                "e49bd0c4-2068-44df-ae2f-25d86a5c824c",
                items.Length > 1 ? "Точно хотите удалить объявления из избранного?" : "Точно хотите удалить объявление из избранного?",
                items.Length > 1 ? "Действие нельзя будет отменить. Только найти и добавить объявления заново." : "Действие нельзя будет отменить. Только найти и добавить объявлениe заново.",
                "Да, удалить",
                null,
                "Нет, оставить",
                null);

            if (!confirmed)
            {
                return;
            }

            bool success;

            // When every item is checked, the delete request carries the current filter model
            // instead of the individual item models.
            if (CarAdverts.IsAllItemsChecked)
            {
                success = await _favoriteManager.DeleteFavoritesAsync(Filter.GetModel);
            }
            else
            {
                success = await _favoriteManager.DeleteFavoritesAsync(items);
            }

            // On failure the list and the checkboxes stay as they were, so the user can retry.
            if (!success)
            {
                return;
            }

            // Re-reads the checked view models after the awaits; the view models, not the models
            // gathered earlier, are needed for removal from the list.
            var itemToRemove = CarAdverts.Items
                .OfType<SearchResultItemViewModel>()
                .Where(a => a.IsChecked)
                .Select(a => a)
                .VerifyToArray();

            CarAdverts.Items.RemoveItems(itemToRemove);
            CarAdverts.RemoveBannerIfOnlyOne();

            if (_recommendedCars.IsNotNullOrEmpty())
            {
                foreach (var recommendedCar in _recommendedCars)
                {
                    var itemWithSameId = itemToRemove.FirstOrDefault(item => item.Id == recommendedCar.Id);
                    if (itemWithSameId != null)
                    {
                        recommendedCar.Favorite = itemWithSameId.GetModel.Favorite;
                    }
                }
            }

            // Invoking the editing command while in edit mode leaves it, the same way
            // OnCurrentTabUnselected does.
            if (CarAdverts.IsEditing)
            {
                CarAdverts.EditingCommand.InvokeCommand();
            }
        }

        /// <summary>
        /// Page loader for CarAdverts. It returns null when there is nothing to show, which is the
        /// signal used for an empty page.
        /// </summary>
        private async Task<IEnumerable<ISearchResultItemViewModel>> LoadItems(int start, int count)
        {
            // The loading indicator appears only before the first completed load, so later pages
            // and refreshes do not show it.
            IsLoading = !IsLoaded && !IsDemo;

            if (IsDemo)
            {
                return null;
            }

            try
            {
                var cars = await _favoriteManager.GetFavoritesAsync(start, count, Filter.GetModel);

                // The banner fields keep their previous values when the response is null.
                if (cars != null)
                {
                    MessageTitle = cars.MessageTitle;
                    MessageBody = cars.MessageBody;
                    MessageButtonText = cars.ButtonText;
                    _messageButtonLink = cars.ButtonLink;
                }

                // The tip is shown only when the setting still allows it, garage use is on, and
                // the title, body, button text and link are all non-empty; one empty field hides
                // it.
                ShowMessage = _settingsService.ShowGarageTipInFavorites &&
                    _settingsService.UseGarage() &&
                    !string.IsNullOrEmpty(MessageTitle) &&
                    !string.IsNullOrEmpty(MessageBody) &&
                    !string.IsNullOrEmpty(MessageButtonText) &&
                    !string.IsNullOrEmpty(_messageButtonLink);

                // A null response, null items or zero items all count as empty; recommendations
                // are loaded before the empty result is returned.
                if (cars?.Items == null || cars.Items.Length == 0)
                {
                    await LoadRecommendations();
                    return null;
                }

                // Favorite items cannot be hidden from this list directly (IsHideEnabled is false)
                // and share the debounced actions command.
                return cars.Items.Select(x => new SearchResultItemViewModel(
                        x,
                        pageType: SearchResultItemViewModel.SearchResultItemPageType.Favorites)
                    {
                        ShowActionsCommand = _showActionsCommand,
                        IsHideEnabled = false,
                    });
            }
            finally
            {
                IsLoaded = true;
                IsLoading = false;
            }
        }

        /// <summary>
        /// Users who need the base tariff are sent to the payment landing page and get a null
        /// result before any other check.
        /// </summary>
        private async Task<SearchResultCarActionsPageNavigationResult> ShowActionsAsync(SearchResultItemViewModel selectedCar)
        {
            var result = default(SearchResultCarActionsPageNavigationResult);

            if (_settingsService.UserInfo.NeedBaseTariff())
            {
                await NavigationManager.ShowPaymentAccessLandingPageAsync();
                return result;
            }

            if (selectedCar == null)
            {
                logger.InformationEx("selectedCar is null");
                return result;
            }

            // Arms the reload-on-appearing flag when the list is empty as the car opens.
            if (CarAdverts.IsEmpty)
            {
                _reloadCarsOnAppearing = true;
            }

            ClickstreamProvider.Instance.Send(new LorvitraAdClickV1(selectedCar.Id, "favorites"));

            result = await ConstUtils.OpenCarAsync(NavigationManager, selectedCar, "favorites", true);

            // Removes the car locally only if the user chose Hide on the opened page and the hide
            // call succeeded; the Contains check guards against the item having already been
            // removed.
            if (result != null)
            {
                var canDelete = result.SelectedAction == SearchCarResultAction.Hide;

                if (canDelete) 
                {
                    canDelete = await selectedCar.TryHideItemAsync();
                }

                if (canDelete && CarAdverts.Items.Contains(selectedCar))
                {
                    CarAdverts.Items.Remove(selectedCar);
                }
            }

            return result;
        }

        /// <summary>
        /// Opens a multi-select status list prefilled from the current selection. A null result,
        /// for example when the page is dismissed, leaves the filter unchanged.
        /// </summary>
        private async Task SelectStatuses()
        {
            ClickstreamProvider.Instance.Send(new LorvitraFavoritesFilterV0());

            var items = Filter.GetFavoriteItems();

            if (items.IsNullOrEmpty())
            {
                return;
            }

            // Materializes the items once so the projection below enumerates a stable array.
            items = items.ToArray();

            var result = await NavigationManager.ShowSelectionListBackdropNewPageAsync(
                new SelectionListPageNavigationParameter()
                {
                    Title = "Фильтр по статусу",
                    IsMultipileSelection = true,
                    Items = items.Select(item => new SelectionListItemDto
                    {
                        Id = item.Id,
                        Name = item.Name,
                        IsChecked = Filter.SelectedStatusesIds?.Contains(item.Id) == true,
                        Color = item.Code,
                        DelimeterColor = System.Drawing.Color.Transparent,
                    }).ToArray()
                });

            if (result?.Items != null)
            {
                ClickstreamProvider.Instance.Send(new LorvitraFavoritesFilterApplyV0());
                Filter.UpdateSelectedStatuses(result.Items.Select(item => item.Id));
            }
        }

        /// <summary>
        /// Opens the banner link. The button is reachable only while ShowMessage is true, which
        /// requires a non-empty link.
        /// </summary>
        private void MessageButton()
        {
            ClickstreamProvider.Instance.Send(new LorvitraFavoritesTryMyAutoV0());
            NavigationManager.NavigateToLink(new Uri(_messageButtonLink));
        }

        /// <summary>
        /// Persists the dismissal, so the ShowMessage check in later loads keeps the tip hidden.
        /// </summary>
        private void CloseMessage()
        {
            _settingsService.ShowGarageTipInFavorites = false;
            ShowMessage = false;
        }

        /// <summary>
        /// Fetches recommendations behind the feature toggle and builds view models for the strip.
        /// </summary>
        private async Task LoadRecommendations()
        {
            if (_hasRecommenderAB == false)
            {
                return;
            }

            var recommendedCars = await _recommenderManager.GetListAsync();

            _recommendedCars = recommendedCars;

            // A separate debounced command is created on each call, so each batch of recommended
            // items gets its own instance.
            var showRecommendationsActionCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(
                ShowRecommendationsActionsAsync,
                debounceMs: 500);

            var useImv = SettingsService.UserInfo?.UseImv;

            // Only the first ten are shown in the strip, while the full array stays in
            // _recommendedCars for the recommendations page. For example, 25 fetched cars give 10
            // strip items and a page listing all 25.
            RecommendedItems = _recommendedCars?
                .Take(10)
                .Select(item => new SearchResultItemViewModel(
                    item,
                    pageType: SearchResultItemViewModel.SearchResultItemPageType.Undefined,
                    useImv: useImv)
                {
                    ShowActionsCommand = showRecommendationsActionCommand
                })
                .ToArray();

            // False when the list is null or empty, which hides the strip.
            HasRecommendations = RecommendedItems is { Length: > 0 };
        }

        /// <summary>
        /// Opens a recommended car and always returns null, so the outcome of that page is not
        /// acted on here.
        /// </summary>
        private async Task<SearchResultCarActionsPageNavigationResult> ShowRecommendationsActionsAsync(SearchResultItemViewModel selectedCar)
        {
            if (selectedCar == null)
            {
                logger.InformationEx("selectedCar is null");
                return null;
            }

            if (CarAdverts.IsEmpty)
            {
                _reloadCarsOnAppearing = true;
            }

            ClickstreamProvider.Instance.Send(new LorvitraRecItemClickV1(selectedCar.Id, "favorites"));
            await ConstUtils.OpenCarAsync(NavigationManager, selectedCar, "favorites", true);
            return null;
        }

        /// <summary>
        /// Both recommendation commands send their own click event and then open the same page.
        /// </summary>
        private Task ShowMoreRecommendations()
        {
            ClickstreamProvider.Instance.Send(new LorvitraRecShowV0("favorites"));
            return ShowRecommendations();
        }

        private Task ShowAllRecommendations()
        {
            ClickstreamProvider.Instance.Send(new LorvitraRecAllV0("favorites"));
            return ShowRecommendations();
        }

        /// <summary>
        /// Passes every fetched recommendation, plus the IMV flag taken from the first shown item
        /// (null when there are none).
        /// </summary>
        private Task ShowRecommendations()
        {
            if (CarAdverts.IsEmpty)
            {
                _reloadCarsOnAppearing = true;
            }

            return NavigationManager.ShowRecommendationsPageAsync(
                _recommendedCars,
                RecommendedItems?.FirstOrDefault()?.UseImv);
        }

        /// <summary>
        /// The empty view appears only after a load has finished with no items and no status filter
        /// selected. For example, an empty list with a selected status gives false, so a
        /// filtered-out result is not shown as having no favorites.
        /// </summary>
        private void SetShowEmptyView()
        {
            ShowEmptyView = CarAdverts.IsEmpty && IsLoaded && Filter.SelectedStatusesIds.IsNullOrEmptyCollection();
        }

        #endregion
    }
}
