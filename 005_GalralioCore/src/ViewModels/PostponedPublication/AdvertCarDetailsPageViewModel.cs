/*
 * Drives the details page for one car advert. Both public Prepare overloads, one for a deeplink
 * URI and one for an in-app parameter, end in the private Prepare(long). That sets CarId and
 * starts FillDataCommand, whose FillDataAsync fetches the car detail once, caches it in
 * _carDetailDto and fills each page section in a fixed order. The commands for favorites, status,
 * note, market, photos, garage and extra actions read that cached detail and the Car item, send
 * clickstream events and navigate. Some of them write favorite changes back into the cached detail
 * and refill the favorite block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Advert;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.Dto.Popup;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.Market;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Managers.Search;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Resources;
using Galralio.Core.Services.Settings;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Galralio.Core.ViewModels.Search;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Services.Platform;
using System.Windows.Input;
using Galralio.Core.Analytics;
using static Galralio.Core.Common.Constants;
using Galralio.Core.Navigation;
using System.Drawing;
using Dorvira.Clickstream.Generated;

namespace Galralio.Core.ViewModels.PostponedPublication
{
    /// <summary>
    /// The page's result type is set through SetResult in only two places: the hide/unhide actions
    /// and the market include/exclude actions. Any other way of closing leaves Result null, and
    /// CloseAsync then sends its own close event.
    /// </summary>
    public class AdvertCarDetailsPageViewModel : BasePageViewModel<AdvertCarDetailsPageNavigationParameter, SearchResultCarActionsPageNavigationResult>
    {
        private readonly ICheckManager _checkManager;
        private readonly ICommonManager _commonManager;
        private readonly IDialogsService _dialogsService;
        private readonly IDictionaryManager _dictionaryManager;
        private readonly ISearchManager _searchManager;
        private readonly ISettingsService _settingsService;
        private readonly ITimeService _timeService;
        private readonly IGarageManager _garageManager;
        private readonly INetworkService _networkService;
        private readonly IInAppCommunicationsManager _inAppCommunicationsManager;
        /// <summary>
        /// Read once in the constructor, so a toggle change later in the session does not affect a
        /// page that is already open.
        /// </summary>
        private readonly bool _myAutoNewEntryPointBadges;

        /// <summary>
        /// Cached car detail. While it is non-null, LoadCarDataAsync skips the network fetch. It is
        /// null after a failed load, so a retry from the error button fetches again. Favorite edits
        /// are written into this same object.
        /// </summary>
        private CarDetailDto? _carDetailDto;
        /// <summary>
        /// Only read in ViewAppearing; when true, the page closes itself the next time it appears.
        /// </summary>
        private bool _closeRequired;
        /// <summary>
        /// Comes from the deeplink query "hidemarket"; LoadMarket uses it only on the deeplink
        /// path.
        /// </summary>
        private bool _hideMarketFromDeeplink;
        /// <summary>
        /// Kept so the carousel-position subscription from an earlier image load can be disposed
        /// before a new one is made, which stops two subscriptions updating the indicator at once.
        /// </summary>
        private IDisposable? _imagesSubscription;
        /// <summary>
        /// Null when the page was opened from a URI, which is why every use of it goes through ?.
        /// with a fallback such as string.Empty.
        /// </summary>
        private AdvertCarDetailsPageNavigationParameter? _parameter;
        /// <summary>
        /// Zero-based index of the last photo reported to swipe analytics; it starts at 0 and sets
        /// the direction of the next swipe event.
        /// </summary>
        private int _previousPhotoPosition;
        /// <summary>
        /// One-shot flag from the call deeplink; FillDataAsync clears it before starting the
        /// contact flow, so a reload does not start a second call.
        /// </summary>
        private bool _isCallDeeplink;

        /// <summary>
        /// Full tuple from the last GetCarDetailAsync call, all null until the first fetch. Its
        /// CarDetail is the same object that is stored in _carDetailDto, so ContactVM.Update and
        /// FillGarage see favorite edits made through either field.
        /// </summary>
        private (CarDetailDto? CarDetail, string? ErrorMessage, ErrorTypes? ErrorType) _carDetail;
        /// <summary>
        /// Written by LoadDorviraSalePricePrediction and passed into the average-price row by
        /// LoadMarket; false only when the price diff is missing.
        /// </summary>
        private bool _isEvaluate;
        /// <summary>
        /// Set by ShowErrorText; ErrorButtonAsync switches on it to choose what the error button
        /// does.
        /// </summary>
        private ErrorTypes? _errorType;

        public AdvertCarDetailsPageViewModel(
            ICommonManager commonManager,
            ISettingsService settingsService,
            ISearchManager searchManager,
            IDialogsService dialogsService,
            ICheckManager checkManager,
            IDictionaryManager dictionaryManager,
            ITimeService timeService,
            IGarageManager garageManager,
            INetworkService networkService,
            IInAppCommunicationsManager inAppCommunicationsManager)
        {
            _commonManager = commonManager;
            _settingsService = settingsService;
            _searchManager = searchManager;
            _dialogsService = dialogsService;
            _checkManager = checkManager;
            _dictionaryManager = dictionaryManager;
            _timeService = timeService;
            _garageManager = garageManager;
            _networkService = networkService;
            _inAppCommunicationsManager = inAppCommunicationsManager;

            // Feature flag read by AddMyCarAsync to decide whether the garage banner story id is
            // stored.
            _myAutoNewEntryPointBadges = _settingsService.UserInfo.FeatureToggle("my_auto_new_entry_point_badges");

            ContactVM = new AdvertContactsVM(
                nameof(AdvertCarDetailsPageViewModel),
                commonManager,
                settingsService,
                dialogsService);

            Autoteka = new AutotekaFeedControlViewModel(_settingsService, _checkManager);

            // The int argument is the photo index the gallery should open at.
            ShowPhotosCommand = this.CreateCommandFromTask<int>(ShowPhotoGalleryAsync);
            SellerProfileCommand = this.CreateCommandFromTask(SellerProfileAsync);

            // FavoriteCommand can execute only while CarId has a value.
            var carIdChangedObservable = this
                .WhenAnyValue(o => o.CarId)
                .Select(o => o.HasValue);

            FillDataCommand = this.CreateCommandFromTask(FillDataAsync);
            FavoriteCommand = this.CreateCommandFromTask(FavoriteAsync, carIdChangedObservable);
            OpenMarketCommand = this.CreateCommandFromTask(OpenMarketAsync);
            OpenRegionsMarketCommand = this.CreateCommandFromTask(OpenRegionsMarketAsync);
            OpenDorviraEvaluationDescriptionCommand = this.CreateCommandFromTask(OpenDorviraEvaluationDescriptionAsync);

            // Extra actions stay disabled until LoadCarDataAsync has built AdvertCar from a loaded
            // detail.
            var adverCarChangedObservable = this
                .WhenAnyValue(o => o.AdvertCar)
                .Select(o => o != null);

            MoreCarActionsCommand = this.CreateCommandFromTask(MoreCarActionsAsync, adverCarChangedObservable);
            SelectStatusCommand = this.CreateCommandFromTask(SelectFavoriteStatusAsync);

            // Kept as a typed ReactiveCommand so LoadDuplicatesAsync can assign it as
            // ShowActionsCommand on each duplicate item.
            OpenCarCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(OpenCarAsync);

            MoreCharacteristicsCommand = this.CreateCommandFromAction(MoreCharacteristics);
            MorePriceHistoryCommand = this.CreateCommandFromAction(MorePriceHistory);
            MoreDuplicatesCommand = this.CreateCommandFromAction(MoreDuplicates);
            MoreCommentCommand = this.CreateCommandFromAction(MoreComment);

            SetFavoriteNoteCommand = this.CreateCommandFromTask(SetFavoriteNoteAsync);

            ErrorButtonCommand = DebounceReactiveCommand.CreateFromTask(ErrorButtonAsync);

            AddMyCarCommand = this.CreateCommandFromTask(AddMyCarAsync);
            OpenMyCarCommand = this.CreateCommandFromTask(OpenMyCarAsync);
            ShowGarageTipDescriptionCommand = this.CreateCommandFromTask(ShowGarageTipDescriptionAsync);
            HideGarageTipCommand = this.CreateCommandFromAction(HideGarageTip);
        }

        public ICommand SellerProfileCommand { get; }
        public ICommand ShowPhotosCommand { get; }
        public ICommand FillDataCommand { get; }
        public ICommand FavoriteCommand { get; }
        public ICommand OpenMarketCommand { get; }
        public ICommand OpenRegionsMarketCommand { get; }
        public ICommand OpenDorviraEvaluationDescriptionCommand { get; }
        public ICommand MoreCarActionsCommand { get; }
        public ICommand SelectStatusCommand { get; }

        public ICommand MoreCharacteristicsCommand { get; }
        public ICommand MorePriceHistoryCommand { get; }
        public ICommand MoreDuplicatesCommand { get; }
        public ICommand MoreCommentCommand { get; }

        public ICommand SetFavoriteNoteCommand { get; }

        public ICommand ErrorButtonCommand { get; private set; }
        public ICommand AddMyCarCommand { get; }
        public ICommand OpenMyCarCommand { get; }
        public ICommand HideGarageTipCommand { get; }
        public ICommand ShowGarageTipDescriptionCommand { get; }

        public ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> OpenCarCommand { get; }

        public AutotekaFeedControlViewModel Autoteka { get; }

        /// <summary>
        /// Set only in the private Prepare. A null CarId makes the loaders and most commands return
        /// without doing anything.
        /// </summary>
        [Reactive] public int? CarId { get; private set; }
        [Reactive] public SearchResultItemViewModel? Car { get; private set; }
        [Reactive] public string? CurrentPositionIndicatorText { get; private set; }
        [Reactive] public AdvertCarDetailsItemViewModel? AdvertCar { get; private set; }
        [Reactive] public bool IsPhotoVisible { get; private set; }
        /// <summary>
        /// Not reactive; it is set only on the URI path. Analytics and LoadMarket read it to tell
        /// the two entry points apart.
        /// </summary>
        public bool IsDeepLink { get; private set; }

        [Reactive] public bool IsFreeTariff { get; private set; }
        [Reactive] public ImageViewerViewModel? Images { get; private set; }
        [Reactive] public bool IsLoadingCarData { get; private set; }
        [Reactive] public bool IsLoadingDuplicates { get; private set; }
        /// <summary>
        /// Starts empty so the market block binds to an empty array rather than null before
        /// LoadMarket runs.
        /// </summary>
        [Reactive] public TitleVisibleValueItemViewModel[] MarketDescriptions { get; private set; } = Array.Empty<TitleVisibleValueItemViewModel>();
        [Reactive] public string MarketOpenAdsText { get; private set; } = string.Empty;
        [Reactive] public AdvertHistoryItem[]? PriceHistory { get; private set; }
        [Reactive] public bool IsFavoriteFilled { get; private set; }
        [Reactive] public string[]? Tags { get; private set; }
        [Reactive] public string? PriceChangeIcon { get; private set; }
        [Reactive] public SearchResultItemViewModel[]? Duplicates { get; private set; }

        [Reactive] public string? DorviraRevenuePredectionText { get; private set; }
        [Reactive] public string? MarketPredectionText { get; private set; }
        [Reactive] public bool IsEvaluationAmountVisible { get; private set; }
        [Reactive] public string? DiffAmount { get; private set; }

        [Reactive] public string? DorviraSalePredicitonText { get; private set; }
        /// <summary>
        /// Both colors stay Transparent until LoadDorviraSalePricePrediction picks colors from the
        /// sign of the price diff.
        /// </summary>
        [Reactive] public Color DorviraPricePredictionBackgroundColor { get; private set; } = Color.Transparent;
        [Reactive] public Color MarketAmountColor { get; private set; } = Color.Transparent;

        /// <summary>
        /// First copied from the passed Car, then overwritten from the detail's DelayInfo, then
        /// updated every second by the publication timer.
        /// </summary>
        [Reactive] public bool IsDelyedCar { get; private set; }
        [Reactive] public string DorviraPublicationTimerText { get; private set; } = string.Empty;

        [Reactive] public bool IsAdvertCar { get; private set; }

        [Reactive] public string FavoriteStatus { get; private set; } = string.Empty;
        [Reactive] public string FavoriteStatusDescription { get; private set; } = string.Empty;
        [Reactive] public Color FavoriteColor { get; private set; }
        [Reactive] public bool ShowFavoriteButton { get; private set; }
        [Reactive] public bool Is404 { get; private set; }
        [Reactive] public bool ShowMarket { get; private set; }

        [Reactive] public string? FavoriteNote { get; private set; }
        [Reactive] public string? AveragePriceTitle { get; private set; }
        [Reactive] public string? DorviraEvaluateRange { get; private set; }
        [Reactive] public bool? IsImv { get; private set; }
        [Reactive] public string? DorviraEvaluateDescription { get; private set; }
        [Reactive] public int? DorviraEvaluateRangeFontSize { get; private set; }

        [Reactive] public string? Description { get; private set; }
        [Reactive] public string? ErrorButtonText { get; private set; }
        [Reactive] public string? ErrorTitleText { get; private set; }
        [Reactive] public bool IsErrorVisible { get; private set; }

        public AdvertContactsVM ContactVM { get; }

        [Reactive] public bool ShowGarageTip { get; private set; }
        [Reactive] public bool IsGarageEnabled { get; private set; }
        [Reactive] public bool IsInGarage { get; private set; }
        /// <summary>
        /// Publicly settable busy flag; ErrorButtonAsync raises it for the length of its work.
        /// </summary>
        [Reactive] public bool IsLoading { get; set; }

        /// <summary>
        /// Deeplink entry. Busy is raised before any check, and the load runs only when the URI
        /// path is present and yields an id.
        /// </summary>
        public override void Prepare(UriNavigationParameter param)
        {
            MainContentState.IsBusy = true;

            if (string.IsNullOrEmpty(param.UriPath))
            {
                return;
            }

            var id = param.IdFromUriPath;

            if (id == null)
            {
                return;
            }

            // Plain substring checks; either path marks the visit as a call link, and the contact
            // flow then starts automatically once data is loaded.
            _isCallDeeplink = param.UriPath.Contains("advert-call")
                              || param.UriPath.Contains("search/advertcall");

            IsDeepLink = true;
            // A missing or unparsable "hidemarket" query gives null, which GetValueOrDefault turns
            // into false, so the market block is not hidden.
            _hideMarketFromDeeplink = param.Queries.GetBoolValue("hidemarket").GetValueOrDefault();

            Prepare(param.IdFromUriPath!.Value);
        }

        /// <summary>
        /// In-app entry. The Car item comes with the parameter, so GetCarAsync returns it later
        /// without a network call. It is marked viewed at once.
        /// </summary>
        public override void Prepare(AdvertCarDetailsPageNavigationParameter parameter)
        {
            MainContentState.IsBusy = true;
            
            _parameter = parameter;

            Car = parameter.Car;
            Car.IsViewed = true;

            // Only a first value taken from the list item; LoadDorviraBeforePublication replaces
            // it with the detail's own delay state.
            IsDelyedCar = Car.IsDelayed;
            Prepare(Car.Id);
        }

        /// <summary>
        /// Runs the base appearing logic first, then closes without waiting when a close has been
        /// requested.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            if (_closeRequired)
            {
                CloseAsync().FireAndForget();
            }
        }

        /// <summary>
        /// Returning false keeps the base page from showing its network issue state; this page
        /// reports load failures through ShowErrorText.
        /// </summary>
        protected override bool ShouldShowNetworkIssue() => false;

        /// <summary>
        /// The fields are copied to locals before checking. The close event is sent only when no
        /// result was set and the page came from an in-app parameter, because the event needs CarId
        /// and FromPage.
        /// </summary>
        protected override async Task CloseAsync()
        {
            var carId = CarId;
            var parameter = _parameter;

            if (Result == null && carId.HasValue && parameter != null)
            {
                var lorvitraAutoPageCloseV1 = new LorvitraAutoPageCloseV1(carId.Value, parameter.FromPage, IsDelyedCar);
                ClickstreamProvider.Instance.Send(lorvitraAutoPageCloseV1);
            }

            await base.CloseAsync();
        }

        /// <summary>
        /// Shared by both entry points. Convert.ToInt32 throws OverflowException for an id outside
        /// the int range. SetValues starts the load without waiting for it.
        /// </summary>
        private void Prepare(long carId)
        {
            IsFreeTariff = ConstUtils.IsFreeTariff(_settingsService);

            CarId = Convert.ToInt32(carId);

            SetValues();
        }

        /// <summary>
        /// Error-button handler. With a known error type it navigates according to that type. With
        /// no type, which means the generic connection error, it checks the network and reloads.
        /// IsLoading is cleared in finally on every path.
        /// </summary>
        private async Task ErrorButtonAsync()
        {
            try
            {
                IsLoading = true;
                if (_errorType.HasValue)
                {
                    // DelayNotAvailable and DelayNotAvailableInRegion open the postponed
                    // publication page, and AuctionDorviraNotAvailable opens the browser. Every
                    // other type leaves the switch and falls through to the support chat.
                    switch (_errorType.Value)
                    {
                        case ErrorTypes.DelayNotAvailable:
                        case ErrorTypes.DelayNotAvailableInRegion:
                            await NavigationManager.ShowPostponedPublicationPageAsync();
                            return;
                        case ErrorTypes.AuctionDorviraNotAvailable:
                            await HProvider.Shared
                                .BrowserOpenAsync("https://auction.carsales.example/");
                            return;
                    }
                }
                else
                {
                    // With no network the method returns quietly and the error block stays as it
                    // was.
                    if (!await _networkService.CheckAvailableNetworkAccess())
                        return;
                    // The reload refetches because the failed attempt left _carDetailDto null;
                    // FillDataAsync hides the error block before trying again.
                    await FillDataAsync();
                    return;
                }

                // Reached only for error types that the switch above does not handle.
                await NavigationManager.ShowSupportChatPageAsync(NavigationType.Push);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// A null message shows nothing, which is how a load with no CarId stays silent. A null
        /// error type shows the fixed connection-error texts. Any other type shows the server
        /// message under the "page unavailable" title.
        /// </summary>
        private void ShowErrorText(string? message, ErrorTypes? errorType)
        {
            if (message == null)
            {
                return;
            }

            IsErrorVisible = true;

            _errorType = errorType;
            if (errorType == null)
            {
                ErrorTitleText = "Что-то пошло не так";
                Description = "Проверьте подключение к интернету или попробуйте перезагрузить приложение";
                ErrorButtonText = "Перезагрузить";
                return;
            }

            ErrorTitleText = "Страница недоступна";
            Description = message;
            // SearchResultUnavailable and the two delay types get the "more details" label; every
            // other type gets the "write to support chat" label.
            ErrorButtonText = errorType.HasValue &&
                (errorType is ErrorTypes.SearchResultUnavailable
                or ErrorTypes.DelayNotAvailable
                or ErrorTypes.DelayNotAvailableInRegion)
                ? "Подробнее"
                : "Написать в чат поддержки";
        }

        /// <summary>
        /// Needs at least one image, a loaded AdvertCar and a Car. The gallery returns the position
        /// the user ended on, and the carousel is moved there; for example, opening at 2 and
        /// leaving at 5 sets CurrentPositionRequest to 5. Closing without a result leaves the
        /// carousel where it was.
        /// </summary>
        private async Task ShowPhotoGalleryAsync(int position)
        {
            var images = Images;
            if (images == null || images.Count <= 0)
            {
                return;
            }

            var advertCar = AdvertCar;

            if (advertCar == null || Car == null)
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraAutoPagePhotoOpenV1(CarId, _parameter?.FromPage ?? string.Empty, IsDelyedCar));
            
            var result = await NavigationManager
                .ShowPhotoGalleryPageAsync(new PhotoGalleryPageNavigationParameter(
                    Images.Images,
                    Car,
                    advertCar.CarDetail.ContactTypes,
                    _parameter?.FromPage,
                    position));

            if (result == null)
            {
                return;
            }

            Images.CurrentPositionRequest = result.Model;
        }

        /// <summary>
        /// Runs only when the loaded advert says the profile is visible and CarId is set. The
        /// profile URL comes from the search manager, and CheckAndShowLimitationMessage must return
        /// true for the flow to go on.
        /// </summary>
        private async Task SellerProfileAsync()
        {
            var profileEnabled = AdvertCar?.IsProfileVisible;
            if (profileEnabled != true)
            {
                return;
            }

            if (!CarId.HasValue)
            {
                return;
            }
            var advertUrlDto = await _searchManager
                .GetSellerProfileUrlAsync(CarId.Value);
            var checkAndShowLimitationMessage = await ConstUtils.CheckAndShowLimitationMessage(
                _settingsService,
                _dialogsService,
                NavigationManager,
                advertUrlDto.ErrorType,
                advertUrlDto.Message);
            if (!checkAndShowLimitationMessage)
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAutoPageBlockActionV1("seller_profile", null, "classified_tags", null, null));
            // Data that is not a URL is only logged. Launcher failures are caught and logged so
            // they do not escape the command.
            if (advertUrlDto.Data.IsUrl())
            {
                try
                {
                    await HProvider.Shared.LauncherOpenAsync(advertUrlDto.Data);
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
            else
            {
                logger.Error("URL: {Url} doesn't look like URL", advertUrlDto.Data);
            }
        }

        /// <summary>
        /// Returns the detail tuple. When CarId is null it returns (null, null, null), and
        /// FillDataAsync then passes a null message to ShowErrorText, which shows nothing. The
        /// first call fetches and caches the detail; later calls reuse the cache and only rebuild
        /// the view state from it.
        /// </summary>
        private async Task<(CarDetailDto? CarDetail, string? ErrorMessage, ErrorTypes? ErrorType)> LoadCarDataAsync()
        {
            try
            {
                var carId = CarId;

                if (!carId.HasValue)
                {
                    return (null, null, null);
                }

                IsLoadingCarData = true;
                // Cleared before the rebuild so an arrow from an earlier load cannot remain when
                // the detail has no price diff.
                PriceChangeIcon = null;

                if (_carDetailDto == null)
                {
                    var sw = new Stopwatch();
                    sw.Start();

                    // Car is fetched before the detail when it is missing (deeplink path);
                    // ContactVM.Update and FillFavoriteAsync below use it.
                    if (Car == null)
                    {
                        Car = await GetCarAsync();
                    }


                    _carDetail = await _searchManager
                        .GetCarDetailAsync(carId.Value);
                    sw.Stop();
                    // The whole tuple is written into the log after the elapsed time.
                    logger.InformationEx($"CarDetail duration: {sw.Elapsed}. ID: {carId}. Title: {_carDetail}");

                    _carDetailDto = _carDetail.CarDetail;

                    // On failure the error parts of the tuple go back to the caller; the finally
                    // still clears IsLoadingCarData.
                    if (_carDetailDto == null)
                    {
                        return (null, _carDetail.ErrorMessage, _carDetail.ErrorType);
                    }
                }

                Is404 = _carDetailDto.Is404;
                AdvertCar = new AdvertCarDetailsItemViewModel(_carDetailDto);

                // The contact types come from the cached tuple, which holds the same detail object
                // as _carDetailDto after the fetch.
                ContactVM.Update(
                    Car,
                    _parameter?.FromPage,
                    _carDetail.CarDetail?.ContactTypes);

                IsAdvertCar = _carDetailDto.ExternSource == 2;

                var priceDiff = AdvertCar?.PriceDiff;
                var icon = string.Empty;

                // A positive diff picks the up icon, while zero or a negative value picks the down
                // icon; for example, a diff of 0 gives "ic_price_down". A null diff leaves the
                // icon empty, so PriceChangeIcon stays null.
                if (priceDiff.HasValue)
                {
                    icon = priceDiff > 0
                        ? "ic_price_up"
                        : "ic_price_down";
                }

                if (!string.IsNullOrEmpty(icon))
                {
                    PriceChangeIcon = icon;
                }

                // Runs after AdvertCar and ContactVM are set, because it may fetch Car and it
                // fills the favorite and garage state from the cached detail.
                await FillFavoriteAsync();

                // Returns the cached tuple on both the fetch and the cache paths, so FillDataAsync
                // always receives the same detail object.
                return _carDetail;
            }
            finally
            {
                IsLoadingCarData = false;
            }
        }

        /// <summary>
        /// Sets _isEvaluate and IsImv, then writes the fallback texts and background before
        /// anything else. With no detail those fallbacks stay. Otherwise the sign of Diff chooses
        /// texts and colors.
        /// </summary>
        private void LoadDorviraSalePricePrediction()
        {
            _isEvaluate = true;
            IsImv = _settingsService?.UserInfo?.UseImv;
            var carDetail = _carDetailDto;

            DorviraPricePredictionBackgroundColor = CoreColors.BgBasePage;

            DorviraRevenuePredectionText = "Прогнозная цена не определена";
            MarketPredectionText = "Рынок не определен";
            DorviraSalePredicitonText = "Для расчета цены продажи не\u00a0хватает данных";

            if (carDetail == null)
            {
                return;
            }

            var imvPrice = carDetail.ImvPrice;

            string imvPriceFormat = string.Empty;

            if (imvPrice.HasValue)
            {
                // Whitespace in the formatted price becomes non-breaking spaces, so the amount
                // does not wrap across lines.
                imvPriceFormat = imvPrice.Value.ToPrice().ReplaceWhitespace("\u00a0");
                DorviraSalePredicitonText = $"Прогнозная цена продажи от\u00a0Авито\u00a0{imvPriceFormat}";
            }

            var diffAmount = carDetail.Diff;

            // DiffAmount is only set when Diff has a value; a missing Diff leaves the earlier
            // value in place.
            if (diffAmount.HasValue)
            {
                DiffAmount = diffAmount.ToPrice();
            }

            // Relational patterns never match null, so a missing Diff goes to default, which also
            // turns _isEvaluate off. For example, a Diff of -150000 takes the first case, and
            // GetRevenueOrLossAbs formats 150000 into the "below forecast" text.
            switch (diffAmount)
            {
                case < 0:
                {
                    DorviraSalePredicitonText = $"Прогнозная цена продажи от\u00a0Авито\u00a0{imvPriceFormat}";
                    DorviraPricePredictionBackgroundColor = CoreColors.BgBaseSuccess;
                    MarketAmountColor = CoreColors.SuccessMainColor;
                    var revenueOrLossString = GetRevenueOrLossAbs(diffAmount.Value, "На {0} ниже прогноза");
                    MarketPredectionText = "\nниже средней цены по рынку";
                    IsEvaluationAmountVisible = true;

                    if (!string.IsNullOrEmpty(revenueOrLossString))
                    {
                        DorviraRevenuePredectionText = revenueOrLossString;
                    }

                    break;
                }
                // Only an exact 0 lands here. The background keeps the base page color and
                // MarketAmountColor keeps whatever value it had.
                case 0:
                {
                    DorviraSalePredicitonText = $"Прогнозная цена продажи от\u00a0Авито\u00a0{imvPriceFormat}";
                    DorviraRevenuePredectionText = "Цена соответствует прогнозу";
                    MarketPredectionText = "Соответствует\nсредней цене по рынку";
                    IsEvaluationAmountVisible = false;

                    break;
                }
                case > 0:
                {
                    DorviraSalePredicitonText = $"Прогнозная цена продажи от\u00a0Авито\u00a0{imvPriceFormat}";
                    DorviraPricePredictionBackgroundColor = CoreColors.BgBaseDanger;
                    MarketAmountColor = CoreColors.DangerMainColor;
                    var revenueOrLossString = GetRevenueOrLossAbs(diffAmount.Value, "На {0} выше прогноза");
                    MarketPredectionText = "\nвыше средней цены по рынку";
                    IsEvaluationAmountVisible = true;

                    if (!string.IsNullOrEmpty(revenueOrLossString))
                    {
                        DorviraRevenuePredectionText = revenueOrLossString;
                    }

                    break;
                }
                // Puts back the same texts as the defaults and clears _isEvaluate, so LoadMarket
                // marks the average-price row as not evaluated.
                default:
                {
                    DorviraSalePredicitonText = "Для расчета цены продажи не\u00a0хватает данных";
                    DorviraRevenuePredectionText = "Прогнозная цена не определена";
                    MarketPredectionText = "Рынок не определен";
                    _isEvaluate = false;
                    IsEvaluationAmountVisible = false;
                    break;
                }
            }
        }

        /// <summary>
        /// The absolute value is cast to int, which truncates the fraction, before price
        /// formatting. For example, -1234.9 becomes 1234 and fills the {0} slot of formatString.
        /// </summary>
        private static string GetRevenueOrLossAbs(double difference, string formatString)
        {
            var priceFormated = ((int)Math.Abs(difference)).ToPrice();
            return string.Format(formatString, priceFormated);
        }

        /// <summary>
        /// Builds the market rows from MarketSummary. Without a summary there are three placeholder
        /// rows and no average price. With one there are four rows, and the average price row
        /// carries _isEvaluate, so it must run after LoadDorviraSalePricePrediction.
        /// </summary>
        private void LoadMarket()
        {
            this.MarketOpenAdsText = "Посмотреть объявления";

            var market = _carDetailDto?.MarketSummary;

            if (market == null)
            {
                MarketDescriptions = new[]
                {
                    new TitleVisibleValueItemViewModel("Средний пробег", "–"),
                    new TitleVisibleValueItemViewModel("Ср. срок продажи", "–"),
                    new TitleVisibleValueItemViewModel("Продано за 3 месяца", "–")
                };
            }
            else
            {
                MarketDescriptions = new[]
                {
                    new TitleVisibleValueItemViewModel(
                        "Средняя цена",
                        market.AvgPrice.ToPrice(),
                        true,
                        _isEvaluate
                    ),
                    new TitleVisibleValueItemViewModel("Средний пробег", market.AvgMileage.ToMileage()),
                    new TitleVisibleValueItemViewModel("Ср. срок продажи", market.AvgSoldDays.ToDaysDeclension("—")),
                    new TitleVisibleValueItemViewModel("Продано за 3 месяца", market.SoldCount.ToCount())
                };
            }

            // The market is shown only when IsImv is true and either the page came from a deeplink
            // without hidemarket or the in-app parameter asks for it. For example, a deeplink with
            // hidemarket=true has no parameter, so the result is false.
            ShowMarket = (IsImv is true)
                         && ((IsDeepLink is true && _hideMarketFromDeeplink is false)
                             || _parameter?.ShowMarket is true);
        }

        /// <summary>
        /// Reset to null first so history from an earlier load does not linger. A missing history
        /// or one with exactly one entry leaves the block empty.
        /// </summary>
        private void LoadPriceHistory()
        {
            PriceHistory = null;

            var histories = _carDetailDto?.CarHistory;

            if (histories == null || histories.Count() == 1)
            {
                return;
            }

            PriceHistory = ConstUtils
                .CreateHistory(histories, true)
                .VerifyToArray();
        }

        /// <summary>
        /// Loads similar adverts for the carousel. It skips only when the parameter explicitly sets
        /// ShowDuplicates to false, so the deeplink path, which has a null parameter, still loads.
        /// The flag is cleared in finally.
        /// </summary>
        private async Task LoadDuplicatesAsync()
        {
            try
            {
                IsLoadingDuplicates = true;
                Duplicates = null;

                var carId = CarId;

                if (carId == null || _parameter?.ShowDuplicates == false)
                {
                    return;
                }

                // A null reply from the service becomes an empty array, so the filter below never
                // sees null.
                var doubles = await _searchManager.GetDoublesAsync(carId.Value) ??
                              Array.Empty<CarModelDto>();

                // Removes the current advert from its own duplicates, then keeps at most the first
                // 10.
                doubles = doubles.Where(o => o.Id != carId.Value).ToArray();

                if (doubles.NotNullAndAny())
                {
                    Duplicates = doubles
                        .Take(10)
                        .Select(o =>
                            new SearchResultItemViewModel(o)
                            { ShowActionsCommand = OpenCarCommand })
                        .ToArray();
                }
            }
            finally
            {
                IsLoadingDuplicates = false;
            }
        }

        /// <summary>
        /// Returns null on every path; the effect of the command is the clickstream event and the
        /// navigation to the chosen duplicate.
        /// </summary>
        private async Task<SearchResultCarActionsPageNavigationResult?> OpenCarAsync(
            SearchResultItemViewModel selectedCar)
        {
            const SearchResultCarActionsPageNavigationResult? result = null;
            if (selectedCar == null)
            {
                return result;
            }

            var carId = CarId;
            
            if (carId == null)
            {
                return result;
            }
            
            // With no parameter, FromPage falls back to "deeplink" when the page came from a URI,
            // and to an empty string otherwise.
            ClickstreamProvider.Instance.Send(new LorvitraAutoPageDuplicateOpenV1(carId.Value, _parameter?.FromPage ?? (IsDeepLink ? "deeplink" : string.Empty), IsDelyedCar));
            await ConstUtils.OpenCarAsync(NavigationManager, selectedCar, "duplicates");

            return result;
        }

        /// <summary>
        /// Each tag id is mapped to its name through the dictionary; an id with no match becomes an
        /// empty string and stays in the array. When the result is null or empty, Tags keeps its
        /// earlier value.
        /// </summary>
        private void LoadTags()
        {
            var tags = _carDetailDto?.Tags
                ?.Select(o => _dictionaryManager.NewTagTypes.Data?.FirstOrDefault(tag => tag.Id == o)?.Name ??
                              string.Empty)
                .VerifyToArray();

            if (tags.NotNullAndAnyCollection())
            {
                Tags = tags!;
            }
        }

        /// <summary>
        /// Sends the estimation event only when CarId is set; without it, the method returns a
        /// completed task and does not navigate.
        /// </summary>
        private Task OpenDorviraEvaluationDescriptionAsync()
        {
            var carId = CarId;

            if (!carId.HasValue)
            {
                return Task.CompletedTask;
            }

            ClickstreamProvider.Instance.Send(
                new LorvitraAutoPageEstimationV1(carId.Value, _parameter?.FromPage ?? string.Empty, IsDelyedCar));

            return NavigationManager.ShowDorviraEvaluationDescriptionPageAsync();
        }

        /// <summary>
        /// Hands the check color result, the mapped feed and the page context to the Autoteka
        /// control; nothing happens without a loaded detail.
        /// </summary>
        private void LoadAutoteka()
        {
            var carDetail = _carDetailDto;

            if (carDetail == null)
            {
                return;
            }

            var status = carDetail.AutotekaCheckColorResult;
            var feed = carDetail.Feed.Map();
            Autoteka.LoadAutoteka(status, feed, CarId, _parameter?.FromPage, IsDelyedCar);
        }

        /// <summary>
        /// Fetches the image list separately from the detail. The old position subscription is
        /// disposed before the result is checked. An empty list leaves Images and IsPhotoVisible at
        /// their earlier values.
        /// </summary>
        private async Task LoadImagesDataAsync()
        {
            var carId = CarId;

            if (!carId.HasValue)
            {
                return;
            }

            var model = await _searchManager.GetAdvertImagesAsync(carId.Value);
            var urls = model?.Select(a => a.Url).VerifyToArray();

            _imagesSubscription?.Dispose();

            if (urls.NotNullAndAnyCollection())
            {
                var mappedUrls = urls!.Cast<object>().ToArray();
                Images = new ImageViewerViewModel(mappedUrls, 0);
                IsPhotoVisible = true;
                // Runs without being awaited, so the page does not wait for the delayed scroll to
                // the requested photo.
                ScrollImagesAsync().FireAndForget();

                // Each change of carousel position updates the "n/total" indicator and sends a
                // swipe event. The subscription is also tied to SubscriptionDisposables, so it
                // ends with the page.
                _imagesSubscription = this.WhenAnyValue(vm => vm.Images!.CurrentPosition)
                    .Select(PhotoPositionChanged)
                    .Subscribe(o => CurrentPositionIndicatorText = o)
                    .DisposeWith(SubscriptionDisposables);
            }
        }

        /// <summary>
        /// Waits 500 ms after the images are set before asking for the position. An offset of 0, or
        /// no parameter at all, leaves the carousel on the first photo.
        /// </summary>
        private async Task ScrollImagesAsync()
        {
            if (Images == null)
            {
                return;
            }

            await Task.Delay(500);

            var offset = _parameter?.PhotoOffset ?? 0;

            if (offset == 0)
            {
                return;
            }

            Images.CurrentPositionRequest = _parameter?.PhotoOffset ?? 0;
        }

        /// <summary>
        /// The position is zero-based while the indicator is one-based; for example, position 0 of
        /// 7 images gives "1/7". Swipe analytics are sent as a side effect.
        /// </summary>
        private string PhotoPositionChanged(int position)
        {
            SwipePhotoAnalytics(position);
            return $"{position + 1}/{Images?.Count}";
        }

        /// <summary>
        /// Takes the delay state from the detail, where a null IsDelayed counts as not delayed.
        /// With a DelayUntil it draws the timer once at once, then redraws it every second on the
        /// main thread.
        /// </summary>
        private void LoadDorviraBeforePublication()
        {
            var delayUntil = _carDetailDto?.DelayInfo?.DelayUntil;

            var isDelayed = _carDetailDto?.DelayInfo?.IsDelayed;
            IsDelyedCar = isDelayed is true;

            if (delayUntil == null)
            {
                return;
            }

            UpdateDorviraPublicationTimer(delayUntil.Value);

            Observable.Interval(TimeSpan.FromSeconds(1))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => UpdateDorviraPublicationTimer(delayUntil.Value))
                .DisposeWith(SubscriptionDisposables);
        }

        /// <summary>
        /// Leftover is measured by the time service, and a positive leftover keeps the car marked
        /// as delayed. The text uses the minutes and seconds parts of the leftover.
        /// </summary>
        private void UpdateDorviraPublicationTimer(DateTimeOffset delayUntil)
        {
            var leftover = _timeService.GetLeftover(delayUntil);
            IsDelyedCar = leftover > TimeSpan.Zero;

            DorviraPublicationTimerText = $"До публикации на Авито {leftover:mm\\:ss}";

            var car = Car;
            // While the delay is still running, or before Car is known, nothing else changes. Once
            // it has run out, the model's IsDelayed is cleared and the contacts are rebuilt with
            // the current contact types.
            if (IsDelyedCar || car == null)
            {
                return;
            }

            car.GetModel.IsDelayed = false;
            ContactVM.Update(car, _parameter?.FromPage, _carDetail.CarDetail?.ContactTypes);
        }

        /// <summary>
        /// ShowFavoriteButton is true unless the car is a hidden advert; a null car also gives
        /// true, because null is not equal to true. Favorite details are filled only when both the
        /// car and the detail exist.
        /// </summary>
        private async Task FillFavoriteAsync()
        {
            var car = await GetCarAsync();
            ShowFavoriteButton = car?.IsHiddenAdvert != true;
            var carDetail = _carDetailDto;

            if (car == null || carDetail == null)
            {
                return;
            }

            FillFavorite(carDetail.Favorite);
        }

        /// <summary>
        /// IsFavoriteFilled only tells whether a favorite record exists. A status above zero is
        /// looked up in the dictionary, and an id missing from the dictionary ends the method here.
        /// With no positive status, the status texts are cleared.
        /// </summary>
        private void FillFavorite(AdvertFavoriteModelDto? favorite)
        {
            IsFavoriteFilled = favorite != null;
            if (favorite is { Status: not null and > 0 })
            {
                var status = _dictionaryManager.FavoriteStatuses.Data!
                    .FirstOrDefault(o => o.Id == favorite.Status);

                if (status == null)
                {
                    return;
                }
                
                
                var statusName = status.Name ?? string.Empty;
                // The set-status event is sent on every fill that finds a known status, including
                // the fill during page load.
                ClickstreamProvider.Instance.Send(new LorvitraAutoSetStatusV1(favorite.AdvertId, statusName));
                
                FavoriteStatus = statusName;
                FavoriteStatusDescription = GetFavoriteStatusDescription(favorite);
                // The dictionary color keeps its RGB values but gets alpha 25 out of 255, which
                // gives a faint tint for the status background.
                var favoriteColor = CoreColors.FromHex(status.Code);
                favoriteColor = Color.FromArgb(25, favoriteColor.R, favoriteColor.G, favoriteColor.B);
                FavoriteColor = favoriteColor;
            }
            else
            {
                FavoriteStatus = string.Empty;
                FavoriteStatusDescription = string.Empty;
            }

            FavoriteNote = favorite?.Comment;

            FillGarage();
        }

        /// <summary>
        /// Routes status ids to their description builders: 2401, 2402 and 2 share the
        /// reminder-date text. Any id not listed gives an empty description.
        /// </summary>
        private string GetFavoriteStatusDescription(AdvertFavoriteModelDto favorite)
        {
            return favorite.Status switch
            {
                2404 => GetFavoriteStatusDescriptionForRefuse(favorite),
                2405 => GetFavoriteStatusDescriptionForAdvertStatusWaitingPriceDown(favorite),
                2401 => GetFavoriteStatusDescriptionForCallbackViaOrSelectDatetime(favorite),
                2402 => GetFavoriteStatusDescriptionForCallbackViaOrSelectDatetime(favorite),
                2 => GetFavoriteStatusDescriptionForCallbackViaOrSelectDatetime(favorite),
                3 => GetFavoriteStatusDescriptionForRedemptionPrice(favorite),
                _ => string.Empty,
            };
        }

        /// <summary>
        /// Needs status 2405, a DesiredPrice status type and a positive NotifychangePriceGreater;
        /// any other combination gives an empty string.
        /// </summary>
        private string GetFavoriteStatusDescriptionForAdvertStatusWaitingPriceDown(AdvertFavoriteModelDto favorite)
        {
            var notifychangePriceGreater = favorite.NotifychangePriceGreater;

            if (favorite.Status != 2405 ||
                favorite.StatusType != FavoriteAdvertStatusType.DesiredPrice ||
                notifychangePriceGreater == null ||
                notifychangePriceGreater.Value <= 0)
            {
                return string.Empty;
            }

            return "Напоминание - при " + notifychangePriceGreater.ToPrice();
        }

        private string GetFavoriteStatusDescriptionForRedemptionPrice(AdvertFavoriteModelDto favorite)
        {
            var redemptionPrice = favorite.RedemptionPrice;

            if (favorite.Status != 3 ||
                favorite.StatusType != FavoriteAdvertStatusType.RedemptionPrice ||
                redemptionPrice == null ||
                redemptionPrice.Value <= 0)
            {
                return string.Empty;
            }

            return "Итоговая цена выкупа - " + redemptionPrice.ToPrice();
        }

        /// <summary>
        /// Checks no status id, only the NotifyAtDate flag and a date being present. The text is
        /// the day-month-year form followed by ", HH:mm", for example ", 14:30".
        /// </summary>
        private string GetFavoriteStatusDescriptionForCallbackViaOrSelectDatetime(AdvertFavoriteModelDto favorite)
        {
            var notifyDate = favorite.NotifyDate;

            if (!favorite.NotifyAtDate || notifyDate == null)
            {
                return string.Empty;
            }

            var notifyDateFormat = notifyDate.Value.FormatDateTimeToDayMonthYear(true);
            notifyDateFormat += $", {notifyDate:HH:mm}";

            return "Напоминание – " + notifyDateFormat;
        }

        /// <summary>
        /// Needs status 2404 with a CauseRejection type and a non-empty reason; the reason is
        /// lower-cased before it is shown.
        /// </summary>
        private string GetFavoriteStatusDescriptionForRefuse(AdvertFavoriteModelDto favorite)
        {
            var reasonRejection = favorite.ReasonRejection;

            if (favorite.Status != 2404 || favorite.StatusType != FavoriteAdvertStatusType.CauseRejection ||
                string.IsNullOrEmpty(reasonRejection))
            {
                return string.Empty;
            }

            reasonRejection = reasonRejection!.ToLower();

            return "Причина – " + reasonRejection;
        }

        /// <summary>
        /// The garage needs the setting and a favorite on the fetched detail. The tip also needs
        /// its stored setting, and each fill that shows it sends the popup-show event. IsInGarage
        /// is sticky: once true, it stays true even if the detail later says otherwise.
        /// </summary>
        private void FillGarage()
        {
            IsGarageEnabled = _settingsService.UseGarage() && _carDetail.CarDetail?.Favorite is not null;
            ShowGarageTip = IsGarageEnabled && _settingsService.ShowGarageTipInAdvertDetail;

            if (ShowGarageTip)
            {
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoInfoPopupShowV0("auto_page"));
            }

            IsInGarage = IsInGarage || _carDetail.CarDetail?.IsInGarage == true;
        }

        /// <summary>
        /// Main load pipeline. It hides the error block, loads the detail, shows the error on
        /// failure, and otherwise fills the sections in order. The finally clears both loading
        /// flags and MainContentState.IsBusy on every path, including the early return after an
        /// error.
        /// </summary>
        private async Task FillDataAsync()
        {
            try
            {
                IsErrorVisible = false;
                if (CarId != null)
                {
                    IsLoadingCarData = true;
                    IsLoadingDuplicates = true;
                    var carDetailResult = await LoadCarDataAsync();

                    // Assigns the same object LoadCarDataAsync cached, or null after a failure,
                    // which makes the next reload fetch again.
                    _carDetailDto = carDetailResult.CarDetail;

                    if(_carDetailDto == null)
                    {
                        ShowErrorText(carDetailResult.ErrorMessage, carDetailResult.ErrorType);
                        return;
                    }
                    
                    // Starts the contact flow once for a call deeplink, without waiting for it,
                    // after the detail and ContactVM are ready.
                    if (_isCallDeeplink)
                    {
                        _isCallDeeplink = false;
                        ContactVM.Contact(CancellationToken).FireAndForget();
                    }

                    AveragePriceTitle = "\nниже средней цены по рынку";

                    // With a minimum price, the range reads "min – max", with the minimum
                    // formatted without a sign, at font size 24. Without a minimum, a "no
                    // estimate" text is shown at size 20.
                    if (_carDetailDto?.ImvMinPrice != null)
                    {
                        DorviraEvaluateRange =
                            $"Авито Оценка\n{_carDetailDto?.ImvMinPrice.ToPrice(false, SignOptions.None, false)} – {_carDetailDto?.ImvMaxPrice.ToPrice()}";
                        DorviraEvaluateDescription =
                            "В этом диапазоне были проданы похожие автомобили за последнее время.";
                        DorviraEvaluateRangeFontSize = 24;
                    }
                    else
                    {
                        DorviraEvaluateRange = "Авито оценки нет";
                        DorviraEvaluateDescription = "Для расчета цены продажи не\u00a0хватает данных";
                        DorviraEvaluateRangeFontSize = 20;
                    }

                    // Images are awaited before the remaining sections, so the carousel is set
                    // before the timer, prediction and market blocks are filled.
                    await LoadImagesDataAsync();
                    LoadDorviraBeforePublication();
                    // Order matters here. LoadDorviraSalePricePrediction sets IsImv and _isEvaluate,
                    // and LoadMarket reads both: IsImv gates ShowMarket, and _isEvaluate goes into
                    // the average-price row. Moving LoadMarket above this call would make it read
                    // values left over from an earlier run, or the defaults.
                    LoadDorviraSalePricePrediction();
                    LoadMarket();
                    LoadPriceHistory();
                    LoadAutoteka();
                    LoadTags();
                    // Duplicates load last because they need a separate network call;
                    // IsLoadingDuplicates stays raised until that call ends.
                    await LoadDuplicatesAsync();
                }
            }
            finally
            {
                logger.Information($"{nameof(FillDataAsync)}: {AdvertCar?.DisplayNameWithYear}");

                IsLoadingCarData = false;
                IsLoadingDuplicates = false;
                MainContentState.IsBusy = false;
            }
        }

        /// <summary>
        /// Starts the load through FillDataCommand; Prepare returns without waiting for it.
        /// </summary>
        private void SetValues()
        {
            FillDataCommand.InvokeCommand();
        }

        /// <summary>
        /// Returns the existing Car when there is one. Otherwise it fetches the car by id. If that
        /// also fails, it asks for the advert URL only to read an error from it, shows that error
        /// for a fixed set of error types, and returns null.
        /// </summary>
        private async Task<SearchResultItemViewModel?> GetCarAsync()
        {
            if (Car is not null)
            {
                return Car;
            }

            var carId = CarId;
            if (carId != null)
            {
                var car = await _searchManager.GetCarAsync(carId.Value);

                if (car != null)
                {
                    Car = new SearchResultItemViewModel(car);
                }

                if (Car != null)
                {
                    return Car;
                }

                var from = _parameter?.FromPage ?? string.Empty;
                
                var advertUrlDto = await _commonManager.GetAdvertUrlAsync(carId.Value,
                    ConstUtils.GetAdvertUserActionSourceEnum(from));

                if (!string.IsNullOrEmpty(advertUrlDto.errorMessage))
                {
                    // Only these five error types are shown to the user; any other error message
                    // from the URL request is ignored and the method simply returns null.
                    if (!string.IsNullOrEmpty(advertUrlDto.errorMessage) &&
                        advertUrlDto.errorType
                            is ErrorTypes.ActivityLimit
                            or ErrorTypes.NotAvailable
                            or ErrorTypes.DelayNotAvailable
                            or ErrorTypes.AuctionDorviraNotAvailable
                            or ErrorTypes.DelayNotAvailableInRegion)
                    {
                        ShowErrorText(advertUrlDto.errorMessage, advertUrlDto.errorType);
                    }
                }
            }

            return Car;
        }

        /// <summary>
        /// Needs CarId and a resolvable Car, then opens the Autoteka check page for that car's id.
        /// </summary>
        private async Task GetAutotekaCheckAsync()
        {
            if (CarId == null)
            {
                return;
            }

            var car = await GetCarAsync();
            if (car == null)
            {
                return;
            }

            await NavigationManager.ShowAutotekaCheckByAdvertPageAsync(
                new AutotekaCheckByAdvertNavigationParameter(car.Id));
        }

        /// <summary>
        /// Toggles the favorite on the car item, then reads IsFavoriteContain after the toggle:
        /// true sends the add event and false sends the remove event. The new favorite is then
        /// written into the cached detail and the favorite block is refilled.
        /// </summary>
        private async Task FavoriteAsync()
        {
            var car = await GetCarAsync();
            var carModel = car?.GetModel;
            var carDetail = _carDetailDto;
            var carParameter = _parameter;

            if (car == null || carModel == null || carDetail == null)
            {
                return;
            }

            await car.FavoriteControlAsync();
            
            BaseClickstreamEvent lorvitraAutoPageFavAddV1 = !car.IsFavoriteContain
                                                           ? new LorvitraAutoPageFavRemoveV1(car.Id,
                                                               carParameter?.FromPage, IsDelyedCar)
                                                           : new LorvitraAutoPageFavAddV1(car.Id,
                                                               carParameter?.FromPage, IsDelyedCar);
            ClickstreamProvider.Instance.Send(lorvitraAutoPageFavAddV1);

            await UpdateFavoriteDetailsAsync(carDetail, car);
        }

        /// <summary>
        /// Copies the car model's Favorite into the cached detail, which the tuple also holds, so
        /// FillFavoriteAsync and FillGarage both see the change.
        /// </summary>
        private async Task UpdateFavoriteDetailsAsync(CarDetailDto carDetail, SearchResultItemViewModel car)
        {
            carDetail.Favorite = car.GetModel.Favorite;
            await FillFavoriteAsync();
        }

        /// <summary>
        /// The similar-ads event is sent before the deeplink is checked. A value that is not a
        /// deeplink shows an alert. A valid one closes this page first, then navigates to the
        /// search page with the car id.
        /// </summary>
        private async Task OpenMarketAsync()
        {
            var carId = CarId;

            if (carId == null)
            {
                return;
            }

            ClickstreamProvider.Instance.Send(new LorvitraAutoPageSimilarAdsV1(carId.Value, _parameter?.FromPage ?? string.Empty, IsDelyedCar));

            var deeplink = _carDetailDto?.MarketSummary?.Deeplink;

            if (!deeplink.IsDeepLink())
            {
                await _dialogsService.AlertAsync("Недостаточно данных для определения рынка", "Внимание!", "Ок");
                return;
            }

            if (deeplink == null)
            {
                return;
            }

            await NavigationManager.CloseAsync(this);

            await NavigationManager.NavigateAsync(
                new Uri(deeplink),
                PagesTypeEnum.Search,
                carId);
        }

        /// <summary>
        /// Same flow as OpenMarketAsync, but with the price-statistic event and the statistic page
        /// as the target.
        /// </summary>
        private async Task OpenRegionsMarketAsync()
        {
            var carId = CarId;

            if (carId == null)
            {
                return;
            }
            ClickstreamProvider.Instance.Send(new LorvitraAutoPagePriceStatisticV1(carId.Value, _parameter?.FromPage ?? string.Empty, IsDelyedCar));

            var deeplink = _carDetailDto?.MarketSummary?.Deeplink;

            if (!deeplink.IsDeepLink())
            {
                await _dialogsService.AlertAsync("Недостаточно данных для определения рынка", "Внимание!", "Ок");
                return;
            }

            if (deeplink == null)
            {
                return;
            }

            await NavigationManager.CloseAsync(this);

            await NavigationManager.NavigateAsync(
                new Uri(deeplink),
                PagesTypeEnum.Statistic,
                carId);
        }

        /// <summary>
        /// Needs CarId, the cached detail, a Car and AdvertCar. It opens the actions overlay and
        /// runs the chosen action; closing the overlay with no result, or an action not listed
        /// below, does nothing.
        /// </summary>
        private async Task MoreCarActionsAsync()
        {
            var carId = CarId;
            var carDetail = _carDetailDto;
            var car = await GetCarAsync();
            var advertCar = AdvertCar;

            if (carId == null || carDetail == null || car == null || advertCar == null)
            {
                return;
            }
            ClickstreamProvider.Instance.Send(new LorvitraAutoPageExtraActionsV1(car.Id, _parameter?.FromPage ?? string.Empty, IsDelyedCar));
            
            var parameter = new CarDetailActionsPageNavigationParameter(advertCar, car, _parameter?.FromPage);
            var result = await ShowCarDetailActionsPageAsync(parameter);

            if (result == null)
            {
                return;
            }

            switch (result.SelectedAction)
            {
                case SearchCarResultAction.SetFavoriteNote:
                    await SetFavoriteNoteAsync(carDetail);
                    break;
                case SearchCarResultAction.SetFavoriteStatus:
                    ClickstreamProvider.Instance.Send(new LorvitraAutoPageExtraActionV2("add_status", car.Id,
                        _parameter?.FromPage ?? string.Empty));
                    await SelectFavoriteStatusAsync();
                    break;
                case SearchCarResultAction.RemoveFromHidden:
                case SearchCarResultAction.Hide:
                    await HideUnhideCarAsync(result.SelectedAction);
                    break;
                // The market include/exclude choice is handed back as the page result with the
                // car, and the page then closes.
                case SearchCarResultAction.MarketExclude or SearchCarResultAction.MarketInclude:
                    var actionType = result.SelectedAction == SearchCarResultAction.MarketExclude
                                         ? "calculation_off"
                                         : "calculation_on";
                    ClickstreamProvider.Instance.Send(new LorvitraAutoPageExtraActionV2(actionType, car.Id,
                        _parameter?.FromPage ?? string.Empty));
                    var messageResult =
                        new SearchResultCarActionsPageNavigationResult(result.SelectedAction, car);
                    SetResult(messageResult);
                    await CloseAsync();
                    break;

                case SearchCarResultAction.ShareLink:
                    await ShareAdvertLinkAsync();
                    break;
            }
        }

        /// <summary>
        /// The share URL is the fixed domain, then "search/car/", then the car id; for example, id
        /// 123 ends in "search/car/123". The title joins the advert's name with year and its price.
        /// </summary>
        private Task ShareAdvertLinkAsync()
        {
            var carId = CarId;
            var advertCar = AdvertCar;

            if (!carId.HasValue && advertCar == null)
            {
                return Task.CompletedTask;
            }

            var domainUrl = "https://carsales.example/";
            var endpoint = "search/car";
            var fullUrl = $"{domainUrl}{endpoint}/{carId}";
            var text = ResourceStrings.LookAtTheAd
                       + fullUrl;
            var title = $"{advertCar.DisplayNameWithYear}, {advertCar.Price}";
            return HProvider
                .Shared
                .ShareRequestAsync(
                title,
                text,
                fullUrl,
                "Скопировать ссылку на объявление",
                "Открыть в браузере");
        }

        /// <summary>
        /// Command entry point; it needs a loaded detail and a CarId before opening the note
        /// editor.
        /// </summary>
        private Task SetFavoriteNoteAsync()
        {
            var carDetail = _carDetailDto;
            var carId = CarId;

            if (carDetail == null || !carId.HasValue)
            {
                return Task.CompletedTask;
            }

            return SetFavoriteNoteAsync(carDetail);
        }

        /// <summary>
        /// Opens the note page with the current comment and a 160-character limit. Cancelling
        /// returns null, and an unchanged note skips the save. Otherwise the note is saved on the
        /// car and copied into the cached detail.
        /// </summary>
        private async Task SetFavoriteNoteAsync(CarDetailDto carDetail)
        {
            var car = await GetCarAsync();
            if (car == null)
            {
                return;
            }

            var favorite = car.GetModel.Favorite;
            var note = favorite?.Comment;
            var result = await NavigationManager.ShowNotePageAsync(note, maxLength: 160);
            if (result == null)
            {
                return;
            }

            var newNote = result.Model;
            if(note == newNote)
            {
                return;
            }

            await car.SetFavoriteNoteAsync(newNote);
            await UpdateFavoriteDetailsAsync(carDetail, car);
        }

        /// <summary>
        /// The result is set before the server call, so it is in place when the page closes. With
        /// UseImv, the page closes only when the hide or restore call succeeds; without it, the
        /// page closes at once and makes no server call.
        /// </summary>
        private async Task HideUnhideCarAsync(SearchCarResultAction selectedAction)
        {
            var car = await GetCarAsync();

            if (car == null)
            {
                return;
            }

            var eventName = selectedAction == SearchCarResultAction.Hide ? "hide" : "unhide";
            ClickstreamProvider.Instance.Send(new LorvitraAutoPageExtraActionV2(eventName, car.Id, _parameter?.FromPage ?? string.Empty));
            var messageResult =
                new SearchResultCarActionsPageNavigationResult(selectedAction, car);
            SetResult(messageResult);
            if (_settingsService?.UserInfo?.UseImv is true)
            {
                var isSuccess = selectedAction == SearchCarResultAction.Hide
                                    ? await car.TryHideItemAsync()
                                    : await car.TryReestablishAdvertAsync();
                if (isSuccess)
                {
                    await CloseAsync();
                }
            }
            else
            {
                await CloseAsync();
            }
        }

        /// <summary>
        /// Shows the actions page as an overlay on the page layer and waits for its result, which
        /// is null when it is dismissed.
        /// </summary>
        public async Task<CarDetailActionsPageNavigationResult?> ShowCarDetailActionsPageAsync(
            CarDetailActionsPageNavigationParameter parameter)
        {
            var overlayHandle = await NavigationManager.Overlay
                .Show<CarDetailActionsPageViewModel,
                    CarDetailActionsPageNavigationParameter,
                    CarDetailActionsPageNavigationResult?>(
                    param: parameter,
                    layer: OverlayLayer.Page);

            return await overlayHandle.GetResult();
        }

        /// <summary>
        /// The current favorite goes in as the status page's starting state. The returned status
        /// gets the car id and the current note, so saving the status keeps the note. An unknown
        /// status id sends an empty name in the event.
        /// </summary>
        private async Task SelectFavoriteStatusAsync()
        {
            var carDetail = _carDetailDto;
            var car = await GetCarAsync();

            if (carDetail == null || car == null)
            {
                return;
            }
            ClickstreamProvider.Instance.Send(new LorvitraAutoPageStatusV1(car.Id, _parameter?.FromPage ?? string.Empty, IsDelyedCar));
            var favoriteNavigationParameter = carDetail.Favorite;
            var result = await NavigationManager
                .ShowAdvertStatusPageAsync(favoriteNavigationParameter);


            if (result == null)
            {
                return;
            }

            result.AdvertId = car.Id;
            result.Comment = FavoriteNote;

            var statusId = result.Id;

            var status = _dictionaryManager.FavoriteStatuses.Data!
                .FirstOrDefault(o => o.Id == statusId)?.Name ?? string.Empty;
            
            ClickstreamProvider.Instance.Send(new LorvitraAutoSetStatusV1(car.Id, status));

            await car.EditFavoriteStatusAsync(result);
            await UpdateFavoriteDetailsAsync(carDetail, car);
        }

        /// <summary>
        /// Direction is 1 when the new position is past the last one reported and 0 otherwise; for
        /// example, going from 2 to 3 gives 1 and from 3 to 1 gives 0. The stored position is
        /// updated before the event is sent.
        /// </summary>
        private void SwipePhotoAnalytics(int position)
        {
            var carId = CarId;

            if (!carId.HasValue && position == _previousPhotoPosition)
            {
                return;
            }
            var direction = position > _previousPhotoPosition ? 1 : 0;

            _previousPhotoPosition = position;
            var lorvitraAutoPagePhotoSwipeV1 = new LorvitraAutoPagePhotoSwipeV1(carId.Value, _parameter?.FromPage ?? string.Empty, IsDelyedCar, direction);
            ClickstreamProvider.Instance.Send(lorvitraAutoPagePhotoSwipeV1);
        }

        /// <summary>
        /// This and the next three handlers only send an "expand" block event, each tagged with the
        /// name of its own page block.
        /// </summary>
        private void MoreCharacteristics()
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAutoPageBlockActionV1("expand", null, "characteristics", null, null));
        }

        private void MorePriceHistory()
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAutoPageBlockActionV1("expand", null, "price_history", null, null));
        }

        private void MoreDuplicates()
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAutoPageBlockActionV1("expand", null, "duplicates", null, null));
        }

        private void MoreComment()
        {
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAutoPageBlockActionV1("expand", null, "seller_comment", null, null));
        }

        /// <summary>
        /// The add event is sent before the favorite check, so it also fires when nothing can be
        /// added. The garage entry point is fetched before the purchase details page opens.
        /// Cancelling that page creates nothing, and an empty reply from the create call stops the
        /// flow.
        /// </summary>
        private async Task AddMyCarAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarV1("auto_page", null));
            var favoriteId = _carDetailDto?.Favorite?.Id;

            if (!favoriteId.HasValue)
            {
                return;
            }

            var parameter = new MyCarPurchaseDetailsPageNavigationParameter()
            {
                PurchaseDetails = new PurchaseDetailsContainer(),
            };

            var showGarageAutotekaBanner = await _garageManager.GetGarageEntryPointAsync();
            MyCarPurchaseDetailsViewModelResult? res = await NavigationManager.ShowMyCarPurchaseDetailsPageAsync(parameter);

            if (res == null)
            {
                return;
            }

            var result = await _garageManager.CreateFromFavoritesAsync(new[] { favoriteId.Value });

            if (result.IsNullOrEmptyCollection())
            {
                return;
            }

            // The story id is stored only when the feature toggle read in the constructor is on
            // and the entry point asks for the banner.
            if (_myAutoNewEntryPointBadges
                && showGarageAutotekaBanner?.ShowGarageAutotekaBanner is true)
            {
                _settingsService.GarageServiceLocationStoryId = showGarageAutotekaBanner.GarageServiceLocationStoryId;
            }

            await _dialogsService.ToastAsync(@"Сохранили в разделе «Мои авто»");
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddToastV0("auto_page"));
            
            // Opens the first created garage car with the purchase details just entered.
            // IsInGarage becomes true only when that page does not report IsUpdate.
            var navigationResult = await NavigationManager
                .ShowMyCarPageAsync(result[0].GarageCarId,
                    false,
                    false,
                    res.PurchaseDetails);
            if (navigationResult?.IsUpdate is true)
            {
                return;
            }

            IsInGarage = true;
        }

        private async Task OpenMyCarAsync()
        {
            await NavigationManager.ShowMyCarsPageAsync();
        }

        /// <summary>
        /// Writes the hidden state to settings as well as to the bound flag, so FillGarage keeps
        /// the tip hidden on later loads.
        /// </summary>
        private void HideGarageTip()
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoInfoPopupActionV0("close", "auto_page"));
            _settingsService.ShowGarageTipInAdvertDetail = false;
            ShowGarageTip = false;
        }

        /// <summary>
        /// Sends the popup action event, then shows the in-app communication with id 3981 through
        /// the shared helper.
        /// </summary>
        private Task ShowGarageTipDescriptionAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoInfoPopupActionV0("how_to_add", "auto_page"));
            return ConstUtils.ShowInAppCommunicationAsync(
                _inAppCommunicationsManager,
                _settingsService,
                NavigationManager,
                3981);
        }
    }
}
