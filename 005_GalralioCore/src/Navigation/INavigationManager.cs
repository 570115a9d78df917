/*
 * Declares the app's navigation contract. Generic navigation picks the target page by its
 * view-model type, can pass an INavigationParameter in and can return an INavigationResult or the
 * view model itself. Many screen-specific Show… methods sit alongside the generic ones and use the
 * same parameter and result types. Where a method offers NavigationType it defaults to Push, and a
 * tab is optional. Overlays go through the Overlay presenter, whose layer defaults to Page.
 * Insert, close and remove operations identify an existing page by its IBasePageViewModel
 * instance, so callers keep the view models returned by the Vm-returning methods.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Managers.Check;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Navigation.Overlay;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common.Filters;
using Galralio.Core.ViewModels.Popups;
using Galralio.Core.ViewModels.Search.Items;
using Splat;
using ICommand = System.Windows.Input.ICommand;
using MoveToAnotherCategoryPageViewModelResult = Galralio.Core.Navigation.Results.Garage.MoveToAnotherCategoryPageViewModelResult;

namespace Galralio.Core.Navigation
{
    /// <summary>
    /// Besides the two properties, only Initialize, CanGoBack, GetCurrentTabMenu, NavigateToLink
    /// and ShowTrainingPage are synchronous. Every other member returns a Task, so callers can
    /// await completion and any result.
    /// </summary>
    public interface INavigationManager
    {
        /// <summary>
        /// Every caller sees the same TaskCompletionSource instance, so many can await its Task. It
        /// can be completed only once: a second SetResult throws, while TrySetResult returns false.
        /// </summary>
        TaskCompletionSource<bool> InitTaskCompletionSource { get; }
        /// <summary>
        /// Presenter for view models derived from BaseOverlayVm. Its Show overloads take an
        /// OverlayLayer, defaulting to Page, and an optional async factory that produces the view
        /// model.
        /// </summary>
        IOverlayPresenter Overlay { get; }
        void Initialize();
        /// <summary>
        /// Targets a page by type alone; tab defaults to null, meaning no tab is given. TViewModel
        /// must be a reference type implementing IBasePageViewModel, which is checked at compile
        /// time.
        /// </summary>
        Task<bool> NavigateAsync<TViewModel>(NavigationType navigationType = NavigationType.Push, TabMenuItemEnum? tab = default) where TViewModel : class, IBasePageViewModel;
        /// <summary>
        /// TViewModel appears in no argument, so C# cannot infer it, and both type arguments must
        /// be written out, e.g. NavigateAsync&lt;SomeVm, SomeParam&gt;(p).
        /// </summary>
        Task<bool> NavigateAsync<TViewModel, TParameter>(TParameter parameter, NavigationType navigationType = NavigationType.Push, TabMenuItemEnum? tab = default) where TViewModel : class, IBasePageViewModel where TParameter : class, INavigationParameter;
        /// <summary>
        /// Returns the target view model instead of a bool. The caller can then pass that instance
        /// to CloseAsync, InsertPageAsync's beforeViewModel or RemoveBetweenCurrentAndRootAsync.
        /// </summary>
        Task<TViewModel> NavigateToVmAsync<TViewModel, TParameter>(TParameter parameter, NavigationType navigationType = NavigationType.Push, TabMenuItemEnum? tab = default) where TViewModel : class, IBasePageViewModel where TParameter : class, INavigationParameter;
        /// <summary>
        /// Result form without a parameter. It has its own name because NavigateAsync with two type
        /// arguments is already the parameter overload.
        /// </summary>
        Task<TResult> NavigateResultAsync<TViewModel, TResult>(NavigationType navigationType = NavigationType.Push, TabMenuItemEnum? tab = default) where TViewModel : class, IBasePageViewModel where TResult : class, INavigationResult;
        /// <summary>
        /// Three type arguments pick this overload: view model, parameter, result, in that order.
        /// NavigateAsync&lt;A, B&gt; with two type arguments therefore always means a parameter,
        /// never a result.
        /// </summary>
        Task<TResult> NavigateAsync<TViewModel, TParameter, TResult>(TParameter parameter, NavigationType navigationType = NavigationType.Push, TabMenuItemEnum? tab = default) where TViewModel : class, IBasePageViewModel where TParameter : class, INavigationParameter where TResult : class, INavigationResult;
        /// <summary>
        /// Non-generic entry point: the target comes from a NavigationRequest value rather than
        /// from type arguments, so it can be chosen at run time.
        /// </summary>
        Task<bool> NavigateAsync(NavigationRequest request);
        /// <summary>
        /// Places the new page before the existing beforeViewModel instead of pushing it on top.
        /// The Vm-returning methods are one way to hold such a reference.
        /// </summary>
        Task<bool> InsertPageAsync<TViewModel>(IBasePageViewModel beforeViewModel) where TViewModel : class, IBasePageViewModel;
        Task<bool> InsertPageAsync<TViewModel, TParameter>(TParameter parameter, IBasePageViewModel beforeViewModel) where TViewModel : class, IBasePageViewModel where TParameter : class, INavigationParameter;
        /// <summary>
        /// Like InsertPageAsync with a parameter, but returns the inserted view model so it can be
        /// closed or used as a later insertion point.
        /// </summary>
        Task<TViewModel> InsertPageVmAsync<TViewModel, TParameter>(TParameter parameter, IBasePageViewModel beforeViewModel) where TViewModel : class, IBasePageViewModel where TParameter : class, INavigationParameter;
        bool CanGoBack();
        /// <summary>
        /// Nullable return, so callers must handle a null tab value.
        /// </summary>
        TabMenuItemEnum? GetCurrentTabMenu();
        /// <summary>
        /// Closes a specific page by its view-model instance rather than by type.
        /// </summary>
        Task CloseAsync(IBasePageViewModel viewModel);
        /// <summary>
        /// Unlike the optional tab on NavigateAsync, the tab here and in NavigateToTabAsync is
        /// required and cannot be null.
        /// </summary>
        Task<bool> NavigateToTabbedPageAsync(TabMenuItemEnum tab);
        Task<bool> NavigateToTabAsync(TabMenuItemEnum tab);
        /// <summary>
        /// Uri-based navigation; pageType and advertId are optional and default to null. Unlike
        /// NavigateToLink, this can be awaited and reports a bool.
        /// </summary>
        Task<bool> NavigateAsync(Uri uri, PagesTypeEnum? pageType = null, int? advertId = null);
        /// <summary>
        /// Returns its bool synchronously, so the caller cannot await whatever the navigation does
        /// afterwards.
        /// </summary>
        bool NavigateToLink(Uri uri);
        Task ShowAboutAppPageAsync();
        Task ShowMyCardsPageAsync();
        Task ShowDecorationSettingsAsync();
        Task ShowWelcomePageAsync();
        Task ShowSearchAutotekaFilterMockPageAsync();
        /// <summary>
        /// Each of these returns a page-specific result type, which the caller receives when the
        /// task completes.
        /// </summary>
        Task<SearchAutotekaFilterPageNavigationResult> ShowSearchAutotekaFilterPageAsync(SearchAutotekaFilterPageNavigationParameter parameter);
        /// <summary>
        /// Takes three plain flags rather than a parameter object; their order matters at call
        /// sites, so named arguments help.
        /// </summary>
        Task<SearchFilterPageNavigationResult> ShowSearchFilterPageAsync(bool isPercentSelected, bool isTelegramEnable, bool hasEmail);
        Task<FavoriteEditDto> ShowAdvertStatusPageAsync(AdvertFavoriteModelDto favorite);
        Task<SelectionListPageNavigationResult> ShowSelectionListBackdropNewPageAsync(
            SelectionListPageNavigationParameter parameter);
        Task<SearchResultCarActionsPageNavigationResult> ShowCarDetailsPageAsync(AdvertCarDetailsPageNavigationParameter parameter);
        Task<SearchSelectFiltersPageNavigationResult> ShowSearchSelectFilterPageAsync();
        Task<NavigationResult<bool>> ShowSearchSettingsPageAsync();

        /// <summary>
        /// Same parameter type as ShowPhotoGalleryWithDeletePageAsync but a different result:
        /// NavigationResult&lt;int&gt; here, NavigationResult&lt;bool&gt; there.
        /// </summary>
        Task<NavigationResult<int>> ShowPhotoGalleryPageAsync(PhotoGalleryPageNavigationParameter parameter);
        Task<NavigationResult<bool>> ShowPhotoGalleryWithDeletePageAsync(PhotoGalleryPageNavigationParameter parameter);
        Task CreditPageAsync();
        Task OpenContinueGuaranteeAsync();
        Task OpenRoadAssistantCardsPageAsync();
        Task ShowSpecialProgramsListPageAsync();
        Task ShowRegistrationIndividualPageAsync(RegistrationIndividualPageNavigationParameter parameter);
        Task ShowAuthorizationIndividualPageAsync(AuthorizationViewModelNavigationParameter parameter);
        Task ShowAuthorizationIndividualByPasswordPageAsync(AuthorizationViewModelNavigationParameter parameter);
        Task ShowCodeVerificationPageAsync(CodeVerificationPageViewModelNavigationParameter parameter);
        Task ShowCreatePasswordPageAsync(CreatePasswordPageViewModelNavigationParameter parameter);
        /// <summary>
        /// Layer defaults to Page, the same default as the Overlay presenter.
        /// </summary>
        Task ShowPopupPageAsync(MessageButtonBackdropPageNavigationParameter parameter, OverlayLayer layer = OverlayLayer.Page);
        Task HidePopupPageAsync();
        Task ShowDemoPopupPageAsync(MessageButtonBackdropPageNavigationParameter parameter);
        Task HideDemoPopupPageAsync();
        Task ShowTitleMessageTwoButtonsPopupPageAsync(MessageButtonBackdropPageNavigationParameter parameter);
        Task ShowReturnCallPopupPageAsync(ReturnCallBackdropPageNavigationParameter parameter);
        /// <summary>
        /// The date, minDate and maxDate are all nullable, with both bounds defaulting to null. The
        /// result is DateTime?, so callers must handle null.
        /// </summary>
        Task<DateTime?> ShowSelectDatePopupPageAsync(IPlatformDateTimeHelper dateTimeHelper, DateTime? date, DateTime? minDate = null, DateTime? maxDate = null);
        /// <summary>
        /// Same pattern as the date picker: the caller supplies the platform helper, and a null
        /// TimeSpan may come back.
        /// </summary>
        Task<TimeSpan?> ShowSelectTimePopupPageAsync(IPlatformDateTimeHelper dateTimeHelper, TimeSpan? time);
        /// <summary>
        /// Returns a ReviewDto and accepts an overlay layer, defaulting to Page.
        /// </summary>
        Task<ReviewDto> ShowEvaluateBackdropPageAsync(EvaluateBackdropPageNavigationParameter parameter, OverlayLayer layer = OverlayLayer.Page);
        /// <summary>
        /// This group returns the backdrop view model itself rather than a result DTO, so the
        /// caller works with the instance it gets back.
        /// </summary>
        Task<PostponedBackdropPageViewModel> ShowPostponedBackdropPageAsync(PostponedPublicationNavigationParameter parameter);
        Task<UpSaleBackdropPageViewModel> ShowUpSaleBackdropPageAsync(UpSaleNavigationParameter parameter, OverlayLayer layer = OverlayLayer.Page);
        Task<PostponedPublicationBackdropPageViewModel> ShowPostponedPublicationBackdropPageAsync(PostponedPublicationNewPageNavigationParameter parameter);
        Task<EvaluationBackdropPageViewModel> ShowEvaluationBackdropPageAsync();
        Task<InfoBackdropPageViewModel> ShowInfoBackdropPageAsync(InfoPageNavigationParameter parameter);
        Task<RestoreBackdropPageViewModel> ShowRestoreBackdropPageAsync(InfoPageNavigationParameter parameter);
        Task<TrialTariffBackdropPageViewModel> ShowTrialTariffBackdropPageAsync();
        Task ShowAutotekaFoundChecksPageAsync(AutotekaFoundChecksPageNavigationParameter parameter);

        Task ShowAutotekaCheckNotReadyPageAsync(AutotekaCheckNotReadyPageNavigationParameter parameter);
        Task ShowAutotekaCheckReadyPageAsync(AutotekaCheckReadyPageNavigationParameter parameter);
        /// <summary>
        /// Report by id: requires an ICommandManager-style helper passed as checkManager, with
        /// fromPreCheck defaulting to false and hash defaulting to null.
        /// </summary>
        Task ShowAutotekaCheckReportAsync(ICheckManager checkManager, int checkId, bool fromPreCheck = false, string hash = null);
        /// <summary>
        /// Report from an existing history item; here fromPreCheck has no default and must be
        /// passed.
        /// </summary>
        Task ShowAutotekaCheckReportAsync(AutotekaHistoryItemDto checkReport, bool fromPreCheck);
        /// <summary>
        /// Only title and url are required. The defaults are Push, isRelativeUrl true, useCookies
        /// true, withOsQuery false, supportMultipleWindows true and centerTitle false, with
        /// cookies, targetUrlActions and callbackAction null. Because several bools sit next to
        /// each other, named arguments avoid mixing them up.
        /// </summary>
        Task ShowWebViewsAsync(string title,
            string url,
            NavigationType navigationType = NavigationType.Push,
            bool isRelativeUrl = true,
            bool useCookies = true,
            bool withOsQuery = false,
            Dictionary<string, string> defaultCookies = null,
            WebViewTargetUrlAction[] targetUrlActions = null,
            bool supportMultipleWindows = true,
            bool centerTitle = false,
            Action<WebViewCallbackData> callbackAction = null);
        /// <summary>
        /// Takes the saved cards as an array; the int? result may be null and must be checked.
        /// </summary>
        Task<int?> ShowSelectBankCardOverlayAsync(SavedPaymentCardData[] list);
        Task Show3DSecureAsync(ThreeDSecureNavParam model);
        Task ShowSuccessStatusOverlayAsync(SuccessStatusOverlayNavParam param);
        Task ShowUserAgreementPageAsync(string title, string url, AgreementType agreementType);
        Task ShowCarChecksPageAsync(ChecksType type);
        Task ShowAutotekaWelcomePageAsync(bool isSample = false);
        Task ShowChecksHistoryPageAsync();
        /// <summary>
        /// A call with no arguments binds to the parameterless overload above, not to this one with
        /// an empty array, because C# prefers the normal form over the expanded params form.
        /// </summary>
        Task ShowChecksHistoryPageAsync(params ChecksType[] types);
        Task ShowCompareTariffsPageAsync(NewTariffsResponse newTariffs);
        Task ShowTariffsPageAsync(NavigationType navigationType = NavigationType.Push);
        Task ShowWheelFortuneAsync(WheelOfFortuneModel response);
        Task OpenBusinessTariffPageAsync();
        Task ShowSupportChatPageAsync(NavigationType navigationType = NavigationType.Push);
        Task<CityItem> ShowSelectCityPageAsync();
        /// <summary>
        /// Only data and title are required; isShowroom defaults to null, hideAdvertsOfPhoneAction
        /// to false and showActionsCommand to null.
        /// </summary>
        Task SearchItemsGroupPageAsync(CarModelDto[] data,
            string title,
            bool? isShowroom = null,
            bool hideAdvertsOfPhoneAction = false,
            ICommand showActionsCommand = null);
        Task SearchResultBackdropPageAsync(SearchResultItemViewModel item);
        Task ShowSearchDescriptionPageAsync(bool onlyAutotekaInfo = false);
        Task ShowAutotekaRequestHistoryPageAsync();
        Task<FromToPageViewModelNavigationResult> ShowFromToPageAsync(FromToPageViewModelNavigationParameter parameter);
        Task<FromToNavigationResult<double?>> ShowFromToWheelPageAsync(FromToPageGenericNavigationParameter<double?> parameter);
        Task<ItemsPageViewModelNavigationResult> ShowItemsPageAsync(ItemsPageViewModelNavigationParameter parameter);
        /// <summary>
        /// Both the current selection and the allowed set are passed as arrays; the result wraps a
        /// ChecksType array.
        /// </summary>
        Task<NavigationResult<ChecksType[]>> ShowChecksHistoryFilterOverlayAsync(ChecksType[] selectedTypes, ChecksType[] availableTypes);
        Task ShowInAppCommunicationAsync(InAppCommunicationSelectedModel inAppCommunication);
        Task ShowSettingsPage();
        /// <summary>
        /// The only Show… member returning void, so callers cannot await it or observe its
        /// failures.
        /// </summary>
        void ShowTrainingPage();
        Task ShowCarSelectionChecksPageVmAsync();
        Task ShowAdvertSelectionChecksPageAsync();
        Task ShowPersonalInfoPageAsync(MyProfileDto myProfile);
        Task ShowCurrentTariffPageAsync();
        Task ShowHiddenSettingsPageAsync();
        Task ShowRechargeBalancePageAsync();
        Task ShowDorviraEvaluationDescriptionPageAsync();
        Task ShowNotificationSettingsPageAsync();
        Task ShowAutotekaCheckByAdvertPageAsync(AutotekaCheckByAdvertNavigationParameter parameter);
        Task ShowSearchHiddenPageAsync();
        /// <summary>
        /// The caller supplies the platform file helper, as the date and time pickers take
        /// IPlatformDateTimeHelper.
        /// </summary>
        Task ShowPdf(IPlatformFileHelper fileHelper, string filePath, string title);

        Task LogoutAsync();
        Task ShowAutotekaCarPreCheckDescriptionPageAsync();

        /// <summary>
        /// The result wraps an INamedObject array.
        /// </summary>
        Task<NavigationResult<INamedObject[]>> ShowSelectItemPageAsync(SelectItemPageViewModelNavigationParameter parameter);
        Task NavigateAuctionAsync(string slug = null);
        /// <summary>
        /// Four overloads follow. The generic ones narrow by TViewModel, and the handler overloads
        /// take canDeleteHandler, which returns a bool for each view model passed to it.
        /// </summary>
        Task RemoveBetweenCurrentAndRootAsync(IBasePageViewModel viewModel);
        Task RemoveBetweenCurrentAndRootAsync(IBasePageViewModel viewModel, Func<IBasePageViewModel, bool> canDeleteHandler);
        Task RemoveBetweenCurrentAndRootAsync<TViewModel>(IBasePageViewModel viewModel) where TViewModel : class, IBasePageViewModel;
        Task RemoveBetweenCurrentAndRootAsync<TViewModel>(IBasePageViewModel viewModel, Func<TViewModel, bool> canDeleteHandler) where TViewModel : class, IBasePageViewModel;
        Task ShowMainPageAsync();
        /// <summary>
        /// The caller gives the starting text and its maxLength; the result wraps a string.
        /// </summary>
        Task<NavigationResult<string>> ShowNotePageAsync(string note, int maxLength);
        Task ShowPostponedPublicationPageAsync();
        Task ShowPaymentAccessLandingPageAsync();
        Task ShowTariffsSelectionPageAsync(TariffsNavigationParameter param);
        Task ShowAttachDorviraIdPageAsync();
        Task ShowSuccessAttachDorviraIdPageAsync();
        Task ShowPhoneOutcomeVerificationPageAsync(PhoneOutcomeVerificationPageNavigationParameter parameter);
        Task<AddMyCarFromFavoritesPageViewModelResult> ShowAddMyCarFromFavoritesPageAsync(AddMyCarFromFavoritesPageNavigationParameter parameter);
        Task<AddMyCarFromReportsPageViewModelResult> ShowAddMyCarFromReportsPageAsync(AddMyCarFromReportsPageNavigationParameter parameter);
        Task<AddMyCarFromOwnCarPageViewModelResult> ShowAddMyCarFromOwnCarPageAsync();
        Task<AddMyCarFromLinkPageViewModelResult> ShowAddMyCarFromLinkPageAsync();
        Task<bool?> ShowMyCarExpensesPageAsync(ExpensesPageNavigationParameter parameter);
        Task<bool?> ShowMyCarAddNewExpensesPageAsync(MyCarPageNavigationParameter parameter);
        Task<string> ShowRenameDocumentPageAsync(string docName = null);
        Task<ChangeExpensePageViewModelResult> ShowChangeExpensePageAsync(int? amount = null);
        Task<MoveToAnotherCategoryPageViewModelResult> ShowMoveToAnotherCategoryPageAsync(MoveToAnotherCategoryPageNavigationParameter parameter);
        Task<CarSoldPageViewModelResult> ShowCarSoldPageAsync(int garageCarId);
        Task<MyCarPurchaseDetailsViewModelResult> ShowMyCarPurchaseDetailsPageAsync(MyCarPurchaseDetailsPageNavigationParameter parameter);
        /// <summary>
        /// Only garageCarId is required. carAddedAtLeastOnce defaults to true, while
        /// showPurchaseDetails, isEmptyGoal and isUpdate default to false and purchaseDetails to
        /// null.
        /// </summary>
        Task<MyCarPageNavigationResult> ShowMyCarPageAsync(int garageCarId, bool showPurchaseDetails = false, bool isEmptyGoal = false, PurchaseDetailsContainer purchaseDetails = null, bool carAddedAtLeastOnce = true, bool isUpdate = false);
        Task ShowMyCarsPageAsync(GarageCarGetSummaryDtoGarageCarQueryResultDto parameter = null);
        Task ShowMyCarsAnalyticsPageAsync();
        Task<ActionItem> ShowActionSheetBackdropPageAsync(ActionSheetBackdropPageNavigationParameter parameter);
        /// <summary>
        /// Shares its name with the parameter-object ShowFromToPageAsync, but takes raw values and
        /// returns double? directly.
        /// </summary>
        Task<double?> ShowFromToPageAsync(double? minValue, string title, double?[] fromValue);
        Task ShowAboutPrePublishPageAsync(bool asOverlay = false, int? tariffId = null, bool forBuying = false, Action openPrePublish = null);
        Task ShowAboutAutotekaPageAsync(bool asOverlay);
        Task ShowSchoolPageAsync(bool asOverlay = false);
        Task ShowAboutPreCheckPageAsync(bool asOverlay = false);
        Task CheckNetworkAccess();
        Task<bool?> ShowCodeDidNotComePageAsync(string parameter);
        Task ShowImpossibleToLogInPageAsync();
        Task ShowInformationPageAsync();
        Task<bool?> ShowMyCarDocumentsPageAsync(int garageCarId);
        Task<bool?> ShowMyCarPhotosPageAsync(MyCarPagePhotoNavigationParameter parameter);
        /// <summary>
        /// Returns a plain bool rather than a NavigationResult.
        /// </summary>
        Task<bool> ConfirmationOfDeletionAsync(string key, string title);
        Task<bool?> ShowMyCarEditAsync(int garageCarId);
        Task ShowPriceBackdropPageAsync(PriceFilterItemViewModel parameter);
        Task ShowCarStateBackdropPageAsync(CarStateFilterViewModel parameter);
        /// <summary>
        /// Unit from System.Reactive has a single value, so these results carry no data beyond the
        /// NavigationResult wrapper itself.
        /// </summary>
        Task<NavigationResult<Unit>> ShowMyGoalsPageAsync();
        Task<NavigationResult<Unit>> ShowMyGoalCreateStepOnePageAsync(GoalsNavigationParameter parameter);
        Task<NavigationResult<Unit>> ShowMyGoalCreateStepTwoPageAsync(GoalCreateNavigationParameter parameter);
        Task ShowRecommendationsPageAsync(IEnumerable<CarModelDto> items, bool? useImv);
        Task<NavigationResult<bool>> ShowTryAgainPageAsync(string title, string message, string analyticKey);
        Task<bool> ShowTooltipsAsync(TooltipNavigationParameter parameter);
        /// <summary>
        /// back defaults to false; carAddedAtLeastOnce must be given.
        /// </summary>
        Task ShowMyCarsOnboardingPageAsync(bool carAddedAtLeastOnce, bool back = false);
        Task<bool?> ShowAddMyCarSelectionPageAsync(bool carAddedAtLeastOnce);
        Task<bool?> ShowStoryPageAsync(InAppCommunicationModel model);
        Task ShowAutotekaAddMyCarsPageAsync(AutotekaAddMyCarsNavigationParameter parameter);
    }
}
