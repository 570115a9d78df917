/*
 * Drives the search settings page: each toggle or button runs a command that logs a clickstream
 * event and saves the change through the account, search or mobile manager, and some of them put
 * the bound property back when the save fails. Successful changes are recorded as bits in
 * _currentSettings through UpdateSetting. CloseAsync then reports whether those bits differ from
 * _initialSettings, so the caller learns whether anything changed. Demo users are stopped before
 * the image-size and evaluation actions. InitializeAsync loads the page's values from the backend
 * after base initialization.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using CommunityToolkit.Mvvm.Input;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models.Dto;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Permissions;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Settings
{
    public partial class SearchSettingsPageViewModel : BasePageViewModelResult<NavigationResult<bool>>
    {
        /// <summary>
        /// Bit masks of tracked settings; only whether the two are equal matters, and that is
        /// checked in CloseAsync.
        /// </summary>
        private SettingsFlag _initialSettings;
        private SettingsFlag _currentSettings;

        /// <summary>
        /// Each member is a separate bit, so several settings combine in one value and
        /// UpdateSetting can set or clear one without touching the others.
        /// </summary>
        [Flags]
        private enum SettingsFlag : int
        {
            RemovedFromAds = 0b0000_0001,
            DiffPercents   = 0b0000_0010,
            Duplicates     = 0b0000_0100,
            Notifications  = 0b0000_1000,

            BigCarAdverts  = 0b0001_0000,
        }
        #region Services

        private readonly IAccountManager       _accountManager;
        private readonly IMobileManager        _mobileManager;
        private readonly IPermissionsHelper    _permissionsHelper;
        private readonly ISearchManager        _searchManager;
        private readonly IAuthorizationService _authorizationService;

        #endregion

        #region Properties

        /// <summary>
        /// Index of the evaluation toggle option that means IMV; any other selected index is
        /// treated as the non-IMV choice.
        /// </summary>
        private const int ImvIndex = 1;

        /// <summary>
        /// Must be set before OpenPushNotificationsSettingsAsync runs, because that method
        /// dereferences it with the null-forgiving operator.
        /// </summary>
        private TableUserModelDto? _userSettings;

        [Reactive] public string? EvaluateSearchText { get; private set; }

        [Reactive] public bool BigCarAdverts { get; set; }

        [Reactive] public bool IsDiffPercents { get; set; }

        [Reactive] public bool ShowDuplicates { get; set; }

        [Reactive] public bool ShowRemovedFromAds { get; set; }

        [Reactive] public bool IsNotificationOn { get; set; }

        [Reactive] public bool HasPushNotificationsSettings { get; private set; }

        [Reactive] public ToggleControlConstantModelViewModel? EvaluateType { get; private set; }

        [Reactive] public bool? CanEditUseImv { get; private set; }

        [Reactive] public bool? IsLoading { get; private set; }


        public ReactiveCommand<bool, Unit> SetShowImageCommand { get; }

        public ICommand ShowSearchDescriptionCommand { get; }

        public ICommand ShowSearchHiddenPageCommand { get; }

        public ICommand EvaluateSearchTabCommand { get; }

        public ICommand UploadIsDiffPercentsCommand { get; }

        public ICommand UploadShowDuplicatesCommand { get; }

        public ICommand UploadShowRemovedFromAdsCommand { get; }

        public ICommand SetIsNotificationOnCommand { get; }

        public ICommand OpenDemoCommand { get; }

        public ICommand OpenPushNotificationsSettingsCommand { get; }

        public ICommand OpenDescriptionCommand { get; }

        #endregion

        #region Constructors

        public SearchSettingsPageViewModel(IAccountManager accountManager, ISearchManager searchManager,
                                           IMobileManager mobileManager, IPermissionsHelper permissionsHelper,
                                           IAuthorizationService authorizationService)
        {
            IsLoading = false;

            _accountManager        = accountManager;
            _searchManager         = searchManager;
            _mobileManager         = mobileManager;
            _permissionsHelper     = permissionsHelper;
            _authorizationService  = authorizationService;

            EvaluateSearchText = "Оценить поиск";

            IsLoading = true;

            // Each command wraps one private async method below; only SetShowImageCommand takes a
            // parameter, the requested image size.
            SetShowImageCommand = this.CreateCommandFromTask<bool>(SetShowImageAsync);

            ShowSearchDescriptionCommand = this.CreateCommandFromTask(ShowSearchDescriptionAsync);

            ShowSearchHiddenPageCommand = this.CreateCommandFromTask(ShowSearchHiddenPage);

            EvaluateSearchTabCommand = this.CreateCommandFromTask(EvaluateSearchTabAsync);

            UploadShowRemovedFromAdsCommand = this.CreateCommandFromTask(UploadShowRemovedFromAdsAsync);

            UploadIsDiffPercentsCommand = this.CreateCommandFromTask(UploadIsDiffPercentsAsync);

            UploadShowDuplicatesCommand = this.CreateCommandFromTask(UploadShowDuplicatesAsync);

            SetIsNotificationOnCommand = this.CreateCommandFromTask(ChangeNotificationsState);

            OpenDemoCommand = this.CreateCommandFromTask(OpenDemoAsync);

            OpenDescriptionCommand = this.CreateCommandFromTask(ShowEvaluationAsync);

            OpenPushNotificationsSettingsCommand = this.CreateCommandFromTask(OpenPushNotificationsSettingsAsync);
        }

        public override async Task InitializeAsync()
        {
            // Base initialization completes before the backend values are filled in.
            await base.InitializeAsync();

            await FillPropertiesFromBackendAsync();
        }

        #endregion

        #region Methods

        private async Task UploadShowDuplicatesAsync()
        {
            var newValue = ShowDuplicates;
            ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsOptionV1(newValue.ToOnOffClickstream(), "show_duplicates"));
            // The backend stores the inverse setting, ignoring duplicates, so the flag is negated
            // before sending; any result other than true, including null, undoes the toggle and
            // skips recording it.
            if (await _accountManager.SetIgnoreDuplicatesAsync(!newValue) != true)
            {
                ShowDuplicates = !newValue;
                return;
            }

            UpdateSetting(ref _currentSettings, SettingsFlag.Duplicates, newValue);
        }

        private async Task UploadShowRemovedFromAdsAsync()
        {
            // The bound property means showing removed adverts, the opposite of
            // SetOnlyActualAsync's flag, so newValue is the inverse of what the user sees; on
            // failure the property is set to newValue, undoing the toggle.
            var newValue = !ShowRemovedFromAds;

            ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsOptionV1(newValue.ToOnOffClickstream(), "show_unpublished"));
            if (await _accountManager.SetOnlyActualAsync(newValue) != true)
            {
                ShowRemovedFromAds = newValue;
                return;
            }

            // The RemovedFromAds bit records the only-actual value passed to the backend, not the
            // displayed one.
            UpdateSetting(ref _currentSettings, SettingsFlag.RemovedFromAds, newValue);
        }

        private async Task UploadIsDiffPercentsAsync()
        {
            var newValue = IsDiffPercents;
            ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsOptionV1(newValue.ToOnOffClickstream(), "deviation_percent"));
            // Same pattern as duplicates but without negation: a failed save reverts
            // IsDiffPercents and nothing is recorded.
            if (await _accountManager.SetDiffPercentAsync(newValue) != true)
            {
                IsDiffPercents = !newValue;
                return;
            }

            UpdateSetting(ref _currentSettings, SettingsFlag.DiffPercents, newValue);
        }

        private async Task SetShowImageAsync(bool isBig)
        {
            ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsOptionV1(isBig.ToOnOffClickstream(), "feed_image"));
            // Demo accounts get a demo-access event, and neither the property nor the backend
            // changes.
            if (IsDemo)
            {
                await SendDemoAccessEvent();

                return;
            }

            // The property is updated before the backend call; only the BigCarAdverts bit depends
            // on SetViewFeed returning true.
            BigCarAdverts = isBig;
            if (await _searchManager.SetViewFeed(isBig ? SearchViewFeed.Big : SearchViewFeed.Small) == true)
            {
                UpdateSetting(ref _currentSettings, SettingsFlag.BigCarAdverts, isBig);
            }
        }

        private Task ShowSearchDescriptionAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsInfoV0());
            return NavigationManager.ShowSearchDescriptionPageAsync();
        }

        private Task ShowSearchHiddenPage()
        {
            // This event always reports True, since opening the hidden page is the action being
            // logged.
            ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsOptionV1(true.ToString(), "show_hidden"));
            return NavigationManager.ShowSearchHiddenPageAsync();
        }

        private async Task EvaluateSearchTabAsync()
        {
            if (IsDemo)
            {
                await SendDemoAccessEvent();

                return;
            }

            var rewiewDto = new ReviewDto
                            {
                                UserId = SettingsService.UserInfo?.UserId ?? 0
                            };
            var param = new EvaluateBackdropPageNavigationParameter("Оцените вкладку «Поиск»", rewiewDto);
            rewiewDto = await NavigationManager.ShowEvaluateBackdropPageAsync(param);

            // A null review from the backdrop means nothing is saved and the button text stays
            // unchanged.
            if (rewiewDto != null)
            {
                await _searchManager.SaveReviewAsync(rewiewDto);
                EvaluateSearchText = "Оценить ещё раз";
            }
        }

        private async Task ChangeNotificationsState()
        {
            // Without push services the user only sees a dialog and nothing is saved, but the
            // Notifications bit is still updated below from IsNotificationOn.
            if (!HProvider.Shared.IsPushServicesAvailable)
            {
                // If the dialogs service cannot be resolved, the null-conditional call yields null
                // and the completed task is awaited instead.
                await (BaseCompositionRoot.Container.Resolve<IDialogsService>()?.NewConfirmAsync("dfed138d-32e5-42d8-a2aa-8e113d2b20c6",
                                                                                                   "Пуш-уведомления недоступны",
                                                                                                   "Пуш-уведомления на вашем устройстве пока не поддерживаются, используйте телеграм-бот")
                       ?? Task.CompletedTask);
            }
            else
            {
                // reset records that the switch was already forced off because permission was
                // denied, so a failed save below must not flip it back on.
                bool reset = false;

                ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsOptionV1(IsNotificationOn.ToString(), "push_enabled"));
                if (IsNotificationOn)
                {
                    // Turning notifications on first needs push permission; if permission is
                    // refused, the switch is turned off before the backend is told.
                    if (await _permissionsHelper.CheckAndRequestPushNotificationsAsync(true))
                    {
                        NotificationHelper.Instance.EnableNotifications(true);
                    }
                    else
                    {
                        IsNotificationOn = false;
                        reset = true;
                    }
                }

                // The backend gets the possibly corrected value; for example, with the switch on,
                // permission granted and the save returning false, the switch goes back to off.
                if (await _mobileManager.SetSearchPushEnabled(IsNotificationOn) != true && !reset)
                {
                    IsNotificationOn = !IsNotificationOn;
                }

                // The cached user info takes the final switch value even after a failed save; the
                // null-forgiving operator means user info must already be loaded.
                SettingsService.UserInfo!.SearchPushEnabled = IsNotificationOn;
            }

            var status = IsNotificationOn;
            // Both branches reach here, so the Notifications bit follows whatever the switch shows
            // at the end.
            UpdateSetting(ref _currentSettings, SettingsFlag.Notifications, status);
        }

        private Task OpenDemoAsync() =>
            SendDemoAccessEvent();

        private Task ShowEvaluationAsync() =>
            NavigationManager.ShowEvaluationBackdropPageAsync();

        private async Task OpenPushNotificationsSettingsAsync()
        {
            var pushType = _userSettings!.OpenAdvertPushNotificationIn;
            logger.Information("OpenPushNotificationsSettings 1 - {PushType}", pushType);
            // A missing push type means there is nothing to configure, and no navigation happens.
            if (pushType == null)
            {
                return;
            }

            var navParam = new NavigationParameter<AdvertPushNotificationType>(pushType.Value);

            var result = await NavigationManager.NavigateAsync<SearchPushNotificationSettingsPageViewModel, 
                                                               NavigationParameter<AdvertPushNotificationType>, 
                                                               NavigationResult<AdvertPushNotificationType>>(navParam);

            logger.Information("OpenPushNotificationsSettings 2 - {PushType}", result?.Model);
            // A null result leaves the stored setting untouched and nothing is saved.
            if (result == null)
            {
                return;
            }

            // The chosen type is written into the cached settings object, which is then saved as a
            // whole.
            _userSettings.OpenAdvertPushNotificationIn = result.Model;
            await _accountManager.SaveTableUserSettingsAsync(_userSettings!);
        }

        private void OnEvaluateChanged(BaseViewModel baseViewModel)
        {
            if (baseViewModel is not ToggleControlConstantModelViewModel toggle)
            {
                return;
            }

            // Example: SelectedIndex 1 selects IMV, and 0 selects the other option.
            bool isImv = toggle.SelectedIndex == ImvIndex;

            // Started without awaiting, so the handler returns before the save finishes.
            SetUseImvAsync(isImv).FireAndForget(false);
        }

        private async Task SetUseImvAsync(bool isImv)
        {
            ClickstreamProvider.Instance.Send(new LorvitraSearchSettingsOptionV1(isImv ? "imv" : "galralio", "use_imv"));
            await _accountManager.SetUseImvAsync(isImv);
            // The auth check runs only after the IMV choice has been saved.
            await _authorizationService.CheckAuthAsync();
        }

        protected override Task CloseAsync()
        {
            // Returns true when any tracked bit differs, for example initial 0b0010 and current
            // 0b0011; equal masks give false.
            SetResult(new NavigationResult<bool>(!(_initialSettings == _currentSettings)));
            return base.CloseAsync();
        }

        /// <summary>
        /// Sets the flag when add is true and clears it otherwise, leaving the other bits alone;
        /// for example, settings 0b0101 with flag Duplicates 0b0100 and add false gives 0b0001.
        /// </summary>
        private static void UpdateSetting(ref SettingsFlag settings, SettingsFlag flag, bool add)
        {
            if (add)
            {
                settings |= flag;
            }
            else
            {
                settings &= ~flag;
            }
        }
        #endregion
    }
}
