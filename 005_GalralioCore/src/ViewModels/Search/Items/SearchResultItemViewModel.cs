/*
 * Wraps one car advert DTO for a search-style list and turns its raw fields into display strings,
 * colours and flags once, in the constructor. Most derived values are computed by SetupProperties
 * and are not refreshed afterwards. The exceptions are the checked, Autoteka, highlight and
 * favorite state, whose setters queue the UpdateView callback. User actions such as photos,
 * favorites, contact and tariffs are resolved through the container and run fire-and-forget behind
 * a per-item debounce. Favorite edits write back into the wrapped model's Favorite object and then
 * recompute the favorite colour and kind.
 */
using Dorvira.Clickstream.Generated.Events;

using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Mvvm;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Favorite;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Resources;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Common;

using Splat;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Search.Items;

public class SearchResultItemViewModel : BindableBase, ISearchResultItemViewModel
{
    /// <summary>
    /// Initial value copied into BackgroundAnimationTime for items created with isNewCar set.
    /// </summary>
    public const int BackgroundAnimationTotalTime = 5000;

    /// <summary>
    /// Chooses the percent-only diff templates over the ones that also show the rouble amount.
    /// </summary>
    private readonly bool _simpleDiff;

    private bool _isChecked;

    private AutotekaCheckStatus? _autotekaColorState;
    private bool _isViewed;
    private bool _isNotHighlighted;

    private bool _isFavoriteContain;
    private string _favoriteStatusColor;
    private FavoriteType _favoriteType;

    private CarAdvertsViewModel _carAdverts;

    public bool IsHideEnabled { get; set; } = true;

    public bool IsFavoriteEnabled { get; set; } = true;

    public bool IsAdvertsOfPhoneEnabled { get; set; } = true;

    /// <summary>
    /// Assignment order matters. GetModel, PageType and UseImv are read by SetupProperties, and
    /// UpdateFavoriteStatus branches on PageType, so all of them must be set before that call.
    /// </summary>
    public SearchResultItemViewModel(CarModelDto model, bool isNewCar = false, SearchResultItemPageType pageType = SearchResultItemPageType.Undefined, bool simpleDiff = false, bool isFake = false, bool? useImv = null)
    {
        PageType = pageType;
        GetModel = model;
        IsFake = isFake;
        _simpleDiff = simpleDiff;
        UseImv = useImv;
        UpdateAutoteka(model.AutotekaCheckColorResult);
        SetupProperties();

        if (isNewCar)
        {
            IsNeedBackgroundAnimation = true;
            BackgroundAnimationTime = BackgroundAnimationTotalTime;
        }
    }

    /// <summary>
    /// Built lazily on first read, as an adverts view model whose item list holds only this item,
    /// so a single result can reuse views that expect a collection.
    /// </summary>
    public CarAdvertsViewModel CarAdverts
    {
        get
        {
            if (_carAdverts == null)
            {
                _carAdverts = new CarAdvertsViewModel(default(IEnumerable<ISearchResultItemViewModel>));
                _carAdverts.Items.ReplaceWith(new[] { this });
            }

            return _carAdverts;
        }
    }

    /// <summary>
    /// The callback notifies the CheckedCommand owner with this item and then queues a view
    /// refresh.
    /// </summary>
    public bool IsChecked
    {
        get => _isChecked;
        set => SetProperty(ref _isChecked, value, () =>
        {
            CheckedCommand?.Invoke(this);
            InvokeUpdateView();
        });
    }

    public AutotekaCheckStatus? AutotekaColorState
    {
        get => _autotekaColorState;
        private set => SetProperty(ref _autotekaColorState, value, InvokeUpdateView);
    }

    /// <summary>
    /// Setting true, or any set while the model is marked excluded, forces IsNotHighlighted to
    /// true. Setting false never clears it, so an item stays unhighlighted once marked.
    /// </summary>
    public bool IsViewed
    {
        get => _isViewed;
        set
        {
            _isViewed = value;
            if (value || GetModel.IsExclude)
            {
                IsNotHighlighted = true;
            }
        }
    }

    public bool IsNotHighlighted
    {
        get => _isNotHighlighted;
        private set => SetProperty(ref _isNotHighlighted, value, InvokeUpdateView);
    }

    /// <summary>
    /// Passes UpdateFavoriteStatus as the change callback, so a change in membership recomputes the
    /// favorite colour and kind.
    /// </summary>
    public bool IsFavoriteContain
    {
        get => _isFavoriteContain;
        private set => SetProperty(ref _isFavoriteContain, value, UpdateFavoriteStatus);
    }

    public string FavoriteStatusColor
    {
        get => _favoriteStatusColor;
        private set => SetProperty(ref _favoriteStatusColor, value, InvokeUpdateView);
    }

    public FavoriteType FavoriteType
    {
        get => _favoriteType;
        private set => SetProperty(ref _favoriteType, value, InvokeUpdateView);
    }

    public bool IsFake { get; private set; }

    /// <summary>
    /// Optional callback. InvokeUpdateView posts it to the main thread and skips it when null.
    /// </summary>
    public Action UpdateView { get; set; }

    public ReactiveUI.ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> ShowActionsCommand { get; set; }

    public Action<SearchResultItemViewModel> CheckedCommand { get; set; }


    public int Id => GetModel.Id;

    public string Name => GetModel.Name;

    public string ImageUrl => GetModel.ImageUrl;

    public string[] ImageUrls { get; private set; }

    public object ImagesScrollPosition { get; set; }

    public bool HasDouble => GetModel.HasDouble;

    /// <summary>
    /// Null prices read as 0, and so do the other nullable numeric pass-throughs below.
    /// </summary>
    public int Price => GetModel.Price ?? 0;

    public string PriceStr { get; private set; }

    public int Diff => GetModel.Diff ?? 0;

    public bool HasDiff { get; private set; }

    /// <summary>
    /// A negative Diff means the price is below the compared value, which is shown as the good
    /// case.
    /// </summary>
    public bool GoodDiff => Diff < 0;

    public string OwnersCountStr { get; private set; }

    public bool IsPhoneRegion => GetModel.IsPhoneRegion ?? false;

    public bool IsFakeNumber { get; private set; }

    public int PhoneCount { get; private set; }

    public bool Is404 => GetModel.Is404;

    public double Volume => GetModel.Volume ?? 0;

    public string VolumeStr { get; private set; }

    public int Year => GetModel.Year ?? 0;

    public int Mileage => GetModel.Mileage ?? 0;

    public string MileageStr { get; private set; }

    public DateTimeOffset? DelayUntil => GetModel.DelayUntil;

    public bool IsDelayed => GetModel.IsDelayed;

    public string Settlement => GetModel.Settlement;

    public int ImagesCount { get; private set; }

    public bool IsBroked => GetModel.IsBroked;

    public int BodyType { get; private set; }

    public string BodyTypeIcon { get; private set; }

    public int BodyColorId { get; private set; }

    public Color BodyColor { get; private set; }

    public bool IsOwnersCountVisible { get; private set; }

    public int PreviousPrice => GetModel.PreviousPrice ?? 0;

    /// <summary>
    /// PriceDiff and PriceColor are meaningful only when this is true. Otherwise PriceDiff is 0 and
    /// PriceColor is black.
    /// </summary>
    public bool IsPreviousPriceExist => GetModel.PreviousPrice.HasValue;

    /// <summary>
    /// Example: price 950000 and previous 1000000 give -50000.
    /// </summary>
    public int PriceDiff => IsPreviousPriceExist ? Price - PreviousPrice : 0;

    public DateTimeOffset? PublishDate => GetModel.PublishDate;

    public SellerTypeEnum? SellerType => GetModel.SellerType;

    public string SellerTypeStr { get; private set; }

    public bool IsBlocked => GetModel.IsBlocked;

    public string Placeholder => GetModel.Placeholder;

    public string SaleDaysStr { get; private set; }

    public Color SaleDaysColor { get; private set; }

    public string DiffString { get; private set; }

    public string Transmission { get; private set; }

    public string CommonInfo { get; private set; }

    public Color PriceColor { get; private set; }

    public Color SettlementColor { get; private set; }

    public Color SettlementBackgroundColor { get; private set; }

    public string LocalTimeStr { get; private set; }

    public bool IsNeedBackgroundAnimation { get; }

    public int BackgroundAnimationTime { get; set; }

    public bool IsHiddenAdvert { get; set; }

    public bool IsFavoriteHidden { get; set; }

    public SearchResultItemPageType PageType { get; set; }

    public int FavoriteStatus { get; set; }

    public string Engine { get; private set; }

    public CarModelDto GetModel { get; }

    public AdvertContactTypes ContactType { get; set; }

    public bool IsDisabledByPromocode { get; private set; }

    public int[] FilterIds => GetModel.FilterIds;

    /// <summary>
    /// Photo index handed to whatever ShowActionsCommand opens. OpenAd resets it to 0, and the
    /// gallery sets it to the tapped index.
    /// </summary>
    public int OpenImageIndex { get; private set; } = 0;

    public bool? UseImv { get; private set; }

    /// <summary>
    /// The four Invoke methods share ExecuteTask, so a repeated tap on the same item inside the
    /// debounce window is dropped, and their tasks are not awaited.
    /// </summary>
    public void InvokeShowPhotos(int i = 0) => ExecuteTask(() => ShowPhotoGalleryAsync(i));

    public void InvokeChangeFavorites() => ExecuteTask(FavoriteControlAsync);

    public void InvokeCommunicationAction() => ExecuteTask(PerformContactAsync);

    public void InvokeShowTariffs() => ExecuteTask(ShowTariffsAsync);

    public void OpenAd()
    {
        OpenImageIndex = 0;
        ShowActionsCommand?.InvokeCommand(this);
    }

    /// <summary>
    /// Returns false without calling the manager when the user declines, and also when the manager
    /// returns no result.
    /// </summary>
    public async Task<bool> TryHideItemAsync()
    {
        if (!await BaseCompositionRoot.Container.Resolve<IDialogsService>().ConfirmAsync("Вы действительно хотите скрыть данное объявление?", "Скрыть объявление", "Да", "Отмена"))
            return false;

        return (await BaseCompositionRoot.Container.Resolve<ISearchManager>()
            .AddCarIgnoreAsync(GetModel.Id))
            .GetValueOrDefault();
    }

    public async Task<bool> TryReestablishAdvertAsync()
    {
        return (await BaseCompositionRoot.Container.Resolve<ISearchManager>()
            .ReestablishAdvertAsync(GetModel.Id))
            .GetValueOrDefault();
    }

    /// <summary>
    /// Keeps the bound state and the model in step. The property setter runs only on a real change,
    /// while the model field is always overwritten.
    /// </summary>
    public void UpdateAutoteka(AutotekaCheckStatus? checkStatus)
    {
        if (AutotekaColorState != checkStatus)
            AutotekaColorState = checkStatus;
        GetModel.AutotekaCheckColorResult = checkStatus;
    }

    /// <summary>
    /// Phone takes priority as chosen in SetupProperties. With ContactType None nothing happens and
    /// no event is sent. The event is sent after the awaited call.
    /// </summary>
    public async Task PerformContactAsync()
    {
        if (ContactType == AdvertContactTypes.Phone)
        {
            await ContactsUtils.CallAsync(GetModel.Id);
            ClickstreamProvider.Instance.Send(new LorvitraFeedPageActionV0(AdvertContactTypes.Phone.ToString(), GetModel.Id, GetFromPageByType()));
        }
        else if (ContactType == AdvertContactTypes.DorviraChat)
        {
            await ContactsUtils.ChatAsync(GetModel.Id);
            ClickstreamProvider.Instance.Send(new LorvitraFeedPageActionV0(AdvertContactTypes.DorviraChat.ToString(), GetModel.Id, GetFromPageByType()));
        }
    }

    /// <summary>
    /// Returns this item so callers can chain on the result. Analytics and the favorite flag update
    /// only when the toggle reports success, and the favorite state is read back from the model
    /// after the manager changed it.
    /// </summary>
    public async Task<SearchResultItemViewModel> FavoriteControlAsync()
    {
        if (await ConstUtils.ChangeFavoriteAsync(GetModel, BaseCompositionRoot.Container.Resolve<IFavoriteManager>()))
        {
            var isFavorite = GetModel.Favorite?.Id > 0;
            ClickstreamProvider.Instance.Send(new LorvitraFeedPageFavActionV0(GetModel.Id, isFavorite, GetFromPageByType()));

            UpdateIsFavoriteContain();
        }

        return this;
    }

    /// <summary>
    /// The old note is captured first because the toast choice compares it with the new one.
    /// Example: oldNote "a" and note "" give the removed message, while oldNote null and note "b"
    /// give the added message.
    /// </summary>
    public async Task SetFavoriteNoteAsync(string note)
    {
        var oldNote = GetModel.Favorite?.Comment;

        // An advert that is not yet a favorite is added first, since a note needs a favorite to
        // attach to.
        if(GetModel.Favorite == null)
            await FavoriteControlAsync();

        var renewResult = await BaseCompositionRoot.Container
            .Resolve<IFavoriteManager>()
            .SetFavoriteNoteAsync(GetModel.Id, note);

        var favorite = GetModel.Favorite;

        // Local fields change only on a true result with a favorite present. Otherwise the model
        // is left as the manager left it and no toast is shown.
        if (renewResult.HasValue && renewResult.GetValueOrDefault() && favorite != null)
        {
            favorite.Comment = note;
            // FavoriteStatus is a plain property with no change callback, so UpdateFavoriteStatus
            // must be called explicitly after it.
            FavoriteStatus = favorite.Status ?? 0;
            UpdateFavoriteStatus();


            string message;
            if (string.IsNullOrEmpty(note))
                message = "Заметка удалена";
            else if (string.IsNullOrEmpty(oldNote))
                message = "Заметка добавлена";
            else
                message = "Заметка отредактирована";

            BaseCompositionRoot.Container
                .Resolve<IDialogsService>()
                .Toast(message);
        }

    }
    /// <summary>
    /// Adds the advert to favorites when needed, and asks for push permission before sending the
    /// edit when the new status calls for notifications.
    /// </summary>
    public async Task EditFavoriteStatusAsync(FavoriteEditDto favoriteStatus)
    {

        if (GetModel.Favorite == null)
            await FavoriteControlAsync();

        await CheckNotificationForFavoriteStatusAsync(favoriteStatus.Status);

        var renewResult = await BaseCompositionRoot.Container
            .Resolve<IFavoriteManager>()
            .FavoriteStatusHandleAsync(favoriteStatus);

        var favorite = GetModel.Favorite;

        // On success with an existing favorite, each edited field is copied into it. Nullable
        // notify flags become false when missing.
        if (renewResult.HasValue && renewResult.GetValueOrDefault() && favorite != null)
        {
            favorite.AdvertId = favoriteStatus.AdvertId;
            favorite.Comment = favoriteStatus.Comment;
            favorite.ReasonRejection = favoriteStatus.ReasonRejection;
            favorite.RedemptionPrice = favoriteStatus.RedemptionPrice;
            favorite.StatusType = favoriteStatus.StatusType;
            favorite.Status = favoriteStatus.Status;
            favorite.NotifyAtDate = favoriteStatus.NotifyAtDate ?? false;
            favorite.NotifyDate = favoriteStatus.NotifyDate;
            favorite.NotifyAtChangePrice = favoriteStatus.NotifyAtChangePrice ?? false;
            favorite.NotifychangePriceGreater = favoriteStatus.NotifychangePriceGreater;
        }
        else
        {
            // Taken when the manager returns false or no result, or when no favorite exists. A new
            // favorite is built from the edit data and attached to the model, so the local state
            // still shows the edit.
            favorite = new AdvertFavoriteModelDto
            {
                AdvertId = favoriteStatus.AdvertId,
                Comment = favoriteStatus.Comment,
                ReasonRejection = favoriteStatus.ReasonRejection,
                RedemptionPrice = favoriteStatus.RedemptionPrice,
                StatusType = favoriteStatus.StatusType,
                Status = favoriteStatus.Status,
                NotifyAtDate = favoriteStatus.NotifyAtDate ?? false,
                NotifyDate = favoriteStatus.NotifyDate,
                NotifyAtChangePrice = favoriteStatus.NotifyAtChangePrice ?? false,
                NotifychangePriceGreater = favoriteStatus.NotifychangePriceGreater,
            };

            GetModel.Favorite = favorite;
        }

        // A missing status becomes 0, which UpdateFavoriteStatus resolves like any other id.
        FavoriteStatus = favorite.Status.GetValueOrDefault();
        UpdateFavoriteStatus();
    }

    /// <summary>
    /// Generic so callers can pick colours, brushes or strings. Diff 3000 gives badColor, -3000
    /// gives goodColor, and 0 or a null Diff gives neutralColor.
    /// </summary>
    public T GetDiffColor<T>(T badColor, T goodColor, T neutralColor)
    {
        return Diff > 0 ? badColor : Diff < 0 ? goodColor : neutralColor;
    }

    /// <summary>
    /// Runs once from the constructor and fills every private-set display property from the model
    /// and services. Later model changes are not reflected here.
    /// </summary>
    private void SetupProperties()
    {
        var settingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
        var timeService = BaseCompositionRoot.Container.Resolve<ITimeService>();

        var localTime = timeService.ToLocalTime(GetModel.RealUtcTime);
        var demoAccess = settingsService.IsDemoAccess;

        Transmission = GetModel.Transmission.ToTransmissionStr();

        // In demo access DiffString is never assigned and stays null.
        if (!demoAccess)
        {
            // The constructor argument wins, then the stored user setting, then false.
            var useImv = UseImv ?? settingsService.UserInfo?.UseImv ?? false;

            // Calculate diffs
            if (GetModel.Diff is int diffValue)
                DiffString = diffValue switch
                {
                    > 0 =>
                        _simpleDiff ?
                            string.Format(ResourceStrings.PriceDiff.MoreSimple(useImv), GetModel.DiffPercent?.ToPrice(SignOptions.None, false, 9), GetModel.DiffPercentLiteral) :
                            string.Format(ResourceStrings.PriceDiff.More(useImv), GetModel.DiffRouble?.ToPrice(SignOptions.None, false, 9), GetModel.DiffRoubleLiteral, GetModel.DiffPercent?.ToPrice(SignOptions.None, false, 9), GetModel.DiffPercentLiteral),
                    < 0 =>
                        _simpleDiff ?
                            string.Format(ResourceStrings.PriceDiff.LessSimple(useImv), GetModel.DiffPercent?.ToPrice(SignOptions.None, false, 9), GetModel.DiffPercentLiteral) :
                            string.Format(ResourceStrings.PriceDiff.Less(useImv), GetModel.DiffRouble?.ToPrice(SignOptions.None, false, 9), GetModel.DiffRoubleLiteral, GetModel.DiffPercent?.ToPrice(SignOptions.None, false, 9), GetModel.DiffPercentLiteral),
                    _ => ResourceStrings.PriceDiff.Same(useImv),
                };
            else
                DiffString = ResourceStrings.PriceDiff.Nothing(useImv);
        }

        var currentTime = DateTime.Now;
        string dateFormat;
        // Day boundaries come from DateTime.Now against the converted time. A time today shows the
        // first form, a time yesterday the second, and anything older shows day and month names in
        // the current culture.
        if (currentTime.Date == localTime.Date)
        {
            dateFormat = "Сегодня в {0:HH:mm}";
        }
        else if (currentTime.AddDays(-1).Date == localTime.Date)
        {
            dateFormat = "Вчера в {0:HH:mm}";
        }
        else
        {
            dateFormat = "{0:dd MMM} в {0:HH:mm}";
        }

        LocalTimeStr = string.Format(dateFormat, localTime);
        // N0 uses the current culture's group separator with no decimals. A missing mileage prints
        // as 0.
        MileageStr = string.Format("{0:N0} {1}", Mileage, "км");
        var volume = Volume;
        // F1 with invariant culture always gives one decimal and a dot. For example 1.6 gives
        // "1.6" and a null volume gives "0.0".
        VolumeStr = volume.ToString("F1", CultureInfo.InvariantCulture);
        // OwnersCountStr stays null when the count is missing.
        if (GetModel.OwnersCount != null)
            OwnersCountStr = GetModel.OwnersCount.Value.ToDeclensionWithValue(DeclensionsEnum.Owner);

        // Seller types not listed here, and a null seller type, give null text.
        SellerTypeStr = SellerType switch
        {
            SellerTypeEnum.Person => "Частник",
            SellerTypeEnum.Dealer => "Автодилер",
            SellerTypeEnum.Profseller => "Проф. продавец",
            _ => null,
        };

        // When the advert offers both contact types, phone is chosen.
        if (GetModel.ContactTypes?.Contains(AdvertContactTypes.Phone) == true)
            ContactType = AdvertContactTypes.Phone;
        else if (GetModel.ContactTypes?.Contains(AdvertContactTypes.DorviraChat) == true)
            ContactType = AdvertContactTypes.DorviraChat;
        else
            ContactType = AdvertContactTypes.None;

        // The URL array is preferred, with a single-element array from ImageUrl as the fallback.
        // With neither, ImageUrls stays null.
        if (GetModel.ImageUrls.IsNotNullOrEmpty())
            ImageUrls = GetModel.ImageUrls;
        else if (!string.IsNullOrEmpty(GetModel.ImageUrl))
            ImageUrls = new[] { GetModel.ImageUrl };

        // Получаем название двигателя
        if (GetModel.Engine is int engine)
        {
            // Engine stays null when the dictionary is not loaded or has no entry with this id.
            var engines = BaseCompositionRoot.Container.Resolve<IDictionaryManager>().Engines.Data;
            if (engines != null)
                Engine = engines?.FirstOrDefault(d => d?.Id == engine)?.Name;
        }

        // A drop from 1000000 to 950000 is green. An equal or higher price is red when a previous
        // price exists.
        PriceColor = GetModel.PreviousPrice.HasValue
            ? (PreviousPrice > Price ? Color.Green : Color.Red)
            : Color.Black;

        SettlementColor = IsPhoneRegion ? Color.Red : Color.Black;

        // Background uses red for phone-region adverts and transparent otherwise.
        SettlementBackgroundColor = IsPhoneRegion ? Color.Red : Color.Transparent;

        // Membership is set before FavoriteStatus, so the callback can run with a stale status.
        // The explicit call below recomputes with the right one.
        UpdateIsFavoriteContain();

        FavoriteStatus = GetModel.Favorite?.Status ?? 0;
        UpdateFavoriteStatus();

        IsFakeNumber = GetModel.IsFakeNumber ?? false;

        // Capped for display. For example 150 phones shows as 99.
        PhoneCount = Math.Min(GetModel.PhoneCount ?? 0, 99);

        PriceStr = Price.ToPrice(SignOptions.None, true, 9);

        // Both null and 0 count as no difference.
        HasDiff = GetModel.Diff.HasValue && GetModel.Diff != 0;

        BodyType = GetModel.BodyType ?? 0;
        BodyTypeIcon = GetBodyIcon(BodyType);

        BodyColorId = GetModel.Color ?? 0;
        BodyColor = CoreColors.GetBodyColor(BodyColorId);

        ImagesCount = GetModel.ImagesCount ?? 0;

        // Goes through the IsViewed setter, so already clicked or excluded adverts start
        // unhighlighted.
        IsViewed = GetModel.Clicked;

        SaleDaysStr = GetModel.SaleDays != null ? $"{GetModel.SaleDays} {GetModel.SaleDays.Value.ToDeclension(DeclensionsEnum.Days)}" : null;
        SaleDaysColor = CoreColors.GetSaleDaysColor(GetModel.SaleDays);

        // Hidden only when the formatted text is exactly "-".
        IsOwnersCountVisible = OwnersCountStr != "-";
        IsDisabledByPromocode = GetModel.IsDisabledByPromocode;
    }

    private void UpdateIsFavoriteContain()
    {
        IsFavoriteContain = GetModel.Favorite != null;
    }


    /// <summary>
    /// UpdateView is posted to the main thread rather than invoked in place, because property
    /// setters may run on background continuations.
    /// </summary>
    private void InvokeUpdateView()
    {
        if (UpdateView == null)
            return;

        HProvider.Shared.BeginInvokeOnMainThread(UpdateView);
    }

    /// <summary>
    /// ConstUtils decides which statuses need notifications. For those, permission is requested,
    /// with needOpenSettings passed as true.
    /// </summary>
    private async Task CheckNotificationForFavoriteStatusAsync(int? status)
    {
        if (!ConstUtils.CheckFavoriteStatusRequiresNotifications(status))
            return;

        await BaseCompositionRoot.Container
              .Resolve<IPermissionsHelper>()
              .CheckAndRequestPushNotificationsAsync(needOpenSettings: true);
    }

    /// <summary>
    /// Checks run in a fixed order and the first match ends the call: base tariff required, then a
    /// promocode restriction, then demo access, then at least one image. With zero images nothing
    /// opens.
    /// </summary>
    private async Task ShowPhotoGalleryAsync(int i)
    {
        var settingsService = BaseCompositionRoot.Container.Resolve<ISettingsService>();
        var navigationManger = BaseCompositionRoot.Container.Resolve<INavigationManager>();

        // Если нет доступа - отображается информация о тарифах        
        if (settingsService.UserInfo.NeedBaseTariff() && navigationManger != null)
        {
            await navigationManger.ShowPaymentAccessLandingPageAsync();
            return;
        }

        if (IsDisabledByPromocode)
        {
            await BaseCompositionRoot.Container.Resolve<IDialogsService>().NewConfirmAsync(
                analyticKey: "4w328f4c-7658-4e0a-90bd-673c9b6e4br2",
                title: "Недоступен по условиям подключенного тарифа",
                message: "Измените параметры сохраненного поиска с учетом ограничений промокода",
                primaryText: null,
                secondaryText: null,
                image: "ic_lock",
                imageHeight: 90,
                textAlignment: HTextAlignment.Center,
                titleAlignment: HTextAlignment.Center,
                layer: Enums.Overlay.OverlayLayer.Page,
                overlayBackgroundColor: null);

            return;
        }

        if (settingsService != null && settingsService.IsDemoAccess)
        {
            await ConstUtils.AuthorizeFromDemoAsync(GetType());
            return;
        }

        if (ImagesCount > 0)
        {
            OpenImageIndex = i;
            ShowActionsCommand?.InvokeCommand(this);
        }
    }
    /// <summary>
    /// Does nothing when no navigation manager is resolved.
    /// </summary>
    private async Task ShowTariffsAsync()
    {
        var navigationManger = BaseCompositionRoot.Container.Resolve<INavigationManager>();

        if (navigationManger == null)
            return;

        await navigationManger.ShowTariffsPageAsync(NavigationType.Push);
    }

    /// <summary>
    /// Colour comes from the status dictionary entry whose Id equals FavoriteStatus, and is
    /// transparent when the dictionary is missing or has no match. The kind is None when the advert
    /// is not a favorite and Regular outside the Favorites page.
    /// </summary>
    private void UpdateFavoriteStatus()
    {
        var statuses = BaseCompositionRoot.Container
            .Resolve<IDictionaryManager>()
            .FavoriteStatuses.Data;

        var status = statuses?.FirstOrDefault(item => item.Id == FavoriteStatus);

        FavoriteStatusColor = status?.Code ?? CoreColors.transparentHex;

        if (!IsFavoriteContain)
            FavoriteType = FavoriteType.None;
        else if (PageType != SearchResultItemPageType.Favorites)
            FavoriteType = FavoriteType.Regular;
        else
        {
            // On the Favorites page a future notify date outranks a comment. A past date with a
            // non-blank comment gives Comment, and anything else gives Regular.
            if (GetModel.Favorite?.NotifyDate is DateTime test && test > DateTime.Now)
                FavoriteType = FavoriteType.Notify;
            else if (!string.IsNullOrWhiteSpace(GetModel.Favorite?.Comment))
                FavoriteType = FavoriteType.Comment;
            else
                FavoriteType = FavoriteType.Regular;
        }

        // Comment and Notify items with no status colour get the favorite background instead, so
        // their marker still shows.
        if (FavoriteType is FavoriteType.Comment or FavoriteType.Notify && FavoriteStatusColor == CoreColors.transparentHex)
        {
            FavoriteStatusColor = CoreColors.favoriteBackgroundHex;
        }
    }

    /// <summary>
    /// When DebounceHere returns true for this item with 500, the action is dropped. Otherwise the
    /// task starts and is not awaited, so its failures do not reach the caller.
    /// </summary>
    private void ExecuteTask(Func<Task> task)
    {
        if (DebounceMonitoring.DebounceMonitor.DebounceHere(this, 500))
            return;

        task.Invoke().FireAndForget();
    }

    /// <summary>
    /// Unlisted body types, including 0 for a missing type, give an empty icon.
    /// </summary>
    private static string GetBodyIcon(int value) => value switch
    {
        1 => "\uE80F", //sedan
        2 => "\uE80B", //hatchback
        3 => "\uE806", //hatchback2
        4 => "\uE808", //combi
        5 => "\uE811", //limousine
        7 => "\uE810", //pickup
        8 => "\uE80E", //lcv
        9 => "\uE807", //minivan
        10 => "\uE80A", //van
        11 => "\uE80D", //bus
        12 => "\uE809", //coupe
        13 => "\uE80C", //cabrioler
        _ => string.Empty,
    };

    /// <summary>
    /// Page tag sent with clickstream events. Undefined and any unlisted value report "unknown".
    /// </summary>
    private string GetFromPageByType()
    {
        return PageType switch
        {
            SearchResultItemPageType.Search => "search",
            SearchResultItemPageType.Favorites => "favorites",
            SearchResultItemPageType.Market => "market",
            SearchResultItemPageType.Hidden => "hidden",
            SearchResultItemPageType.MyAuto => "my_cars",
            SearchResultItemPageType.Recommendation => "recomendation",
            _ => "unknown",
        };
    }

    /// <summary>
    /// Stored as a byte. It controls both the analytics tag and whether favorites show Notify or
    /// Comment kinds.
    /// </summary>
    public enum SearchResultItemPageType : byte
    {
        Undefined = 0,
        Search = 1,
        Favorites = 2,
        Market = 3,
        Hidden = 4,
        MyAuto = 5,
        Recommendation = 6,
    }
}
