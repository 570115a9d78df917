/*
 * Three toggles (telegram, email and push) decide where search notifications are sent. Each
 * toggle's change runs its own async handler, which logs analytics and checks the tariff and
 * channel prerequisites. If a prerequisite fails, the handler sets the toggle back to false. When
 * a change is accepted, the handler reports all three current values to the supplied callback. The
 * FillFrom, FillTo and IsFilterTheSame methods copy these flags to and from the ForTelegram,
 * ForEmail and ForPush fields of a filter model.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public class SearchNotificationsFilterViewModel : BaseViewModel, IFilterViewModel
    {
        private readonly IAccountManager _accountManager;
        private readonly Action<string, string> _analyticsAction;
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsService _settingsService;
        private readonly Func<(bool TelegramNotifications, bool EmailNotifications, bool PushNotifications), Task>
            _notificationChangedFunc;

        private readonly IPermissionsHelper _permissionsHelper;

        /// <summary>
        /// This flag is passed to the free-tariff check in every handler. It is false only while
        /// FillFromAsync assigns the three flags.
        /// </summary>
        private bool _showNotificationsWarningPopup = true;

        public SearchNotificationsFilterViewModel(IDialogsService dialogsService,
            ISettingsService settingsService,
            IAccountManager accountManager,
            Func<(bool TelegramNotifications, bool EmailNotifications, bool PushNotifications), Task>
                notificationChangedFunc,
            Action<string, string> analyticsAction = null)
        {
            _dialogsService = dialogsService;
            _settingsService = settingsService;
            _permissionsHelper = BaseCompositionRoot.Container.Resolve<IPermissionsHelper>();
            _accountManager = accountManager;
            _settingsService = settingsService;
            _notificationChangedFunc = notificationChangedFunc;
            _analyticsAction = analyticsAction;

            // When user info is missing, the page treats the user as being on the free tariff.
            IsFreeTariff = settingsService.UserInfo?.IsFreeTariff ?? true;

            // Skip(1) drops the value that WhenAnyValue emits on subscription, so handlers run
            // only on real changes. Subscriptions are tied to SubscriptionDisposables.
            this.WhenAnyValue(vm => vm.PushNotifications)
                .Skip(1)
                .SubscribeAsync(OnPushNotificationChangedAsync)
                .DisposeWith(SubscriptionDisposables);

            this.WhenAnyValue(vm => vm.TelegramNotifications)
                .Skip(1)
                .SubscribeAsync(OnTelegramNotificationChangedAsync)
                .DisposeWith(SubscriptionDisposables);

            this.WhenAnyValue(vm => vm.EmailNotifications)
                .Skip(1)
                .SubscribeAsync(OnEmailNotificationChangedAsync)
                .DisposeWith(SubscriptionDisposables);
        }

        [Reactive]
        public bool PushNotifications { get; set; }

        [Reactive]
        public bool TelegramNotifications { get; set; }

        [Reactive]
        public bool EmailNotifications { get; set; }

        public bool IsFreeTariff { get; }

        /// <summary>
        /// The checks run in this order: tariff, then device push support, then OS permission. Any
        /// failure sets the toggle back to false. That re-fires this handler with false, which logs
        /// "off" and reports the reverted state to the callback.
        /// </summary>
        private async Task OnPushNotificationChangedAsync(bool isEnabled)
        {
            _analyticsAction?.Invoke(isEnabled.ToOnOffClickstream(), "push");
            if (!isEnabled)
            {
                InvokeNotificationChanged();
                return;
            }

            // A true result from the check means the user is on the free tariff, so the toggle is
            // turned back off.
            if (await ConstUtils.CheckIsFreeTariffAsync(_settingsService, _dialogsService, NavigationManager,
                _showNotificationsWarningPopup))
            {
                PushNotifications = false;
                return;
            }

            if (!HProvider.Shared.IsPushServicesAvailable)
            {
                await _dialogsService.NewConfirmAsync("5ff6b78a-4369-4299-be02-867faaa99957",
                    "Пуш-уведомления недоступны",
                    "Пуш-уведомления на вашем устройстве пока не поддерживаются, используйте телеграм-бот");

                PushNotifications = false;
                return;
            }

            // Only a granted permission keeps push on and reports the change. A denied request
            // falls through and turns the toggle off.
            if (await _permissionsHelper.CheckAndRequestPushNotificationsAsync(true))
            {
                InvokeNotificationChanged();
                return;
            }

            PushNotifications = false;
        }

        /// <summary>
        /// Telegram stays on only if the fetched profile already has telegram enabled. Otherwise
        /// the toggle is turned off, either after an error alert or after the connect page is
        /// opened.
        /// </summary>
        private async Task OnTelegramNotificationChangedAsync(bool isEnabled)
        {
            _analyticsAction?.Invoke(isEnabled.ToOnOffClickstream(), "telegram");
            if (!isEnabled)
            {
                InvokeNotificationChanged();
                return;
            }

            if (await ConstUtils.CheckIsFreeTariffAsync(_settingsService, _dialogsService, NavigationManager,
                _showNotificationsWarningPopup))
            {
                TelegramNotifications = false;
                return;
            }

            // A null profile shows an error alert and turns the toggle off.
            var userProfile = await _accountManager.GetMyProfileAsync();

            if (userProfile == null)
            {
                await _dialogsService.AlertAsync("Произошла ошибка");
                TelegramNotifications = false;
                return;
            }

            if (userProfile.TelegramEnabled)
            {
                InvokeNotificationChanged();
                return;
            }

            // The connect web view is opened, and the toggle is then reset to false whatever the
            // user does there. The user must switch it on again after connecting, so that the
            // profile check passes.
            await NavigationManager.ShowWebViewsAsync("Подключение телеграм-бота", "Account/OpenTelegram?layout=false",
                NavigationType.Push, true, true, false, null,
                WebViewUrlExtensions.GetWebViewTargetUrlActions("Account/OpenTelegram?layout=false"));
            TelegramNotifications = false;
        }

        /// <summary>
        /// Email stays on only when the profile has a non-empty email. Otherwise the user is asked
        /// to link one, and the toggle ends up false in every branch.
        /// </summary>
        private async Task OnEmailNotificationChangedAsync(bool isEnabled)
        {
            _analyticsAction?.Invoke(isEnabled.ToOnOffClickstream(), "email");
            if (!isEnabled)
            {
                InvokeNotificationChanged();
                return;
            }

            if (await ConstUtils.CheckIsFreeTariffAsync(_settingsService, _dialogsService, NavigationManager,
                _showNotificationsWarningPopup))
            {
                EmailNotifications = false;
                return;
            }

            var userProfile = await _accountManager.GetMyProfileAsync();
            if (userProfile == null)
            {
                await _dialogsService.AlertAsync("Произошла ошибка");
                EmailNotifications = false;
                return;
            }

            if (userProfile.Email.IsNotNullOrEmpty())
            {
                InvokeNotificationChanged();
                return;
            }

            var confirmResult = await _dialogsService.NewConfirmAsync("5e45f331-6ad1-427a-a8da-f40810fb2317",
                "Добавьте почту",
                "Чтобы подключить уведомления необходимо привязать почту",
                "Привязать почту"
            );

            // Only a positive answer opens the personal info page. The toggle is turned off either
            // way.
            if (confirmResult) await NavigationManager.ShowPersonalInfoPageAsync(userProfile);
            EmailNotifications = false;
        }

        /// <summary>
        /// The tuple is read at call time, so the callback always sees the current state of all
        /// three toggles. FireAndForget means the handler does not wait for the callback to finish.
        /// </summary>
        private void InvokeNotificationChanged() => _notificationChangedFunc
            .InvokeSafe((TelegramNotifications, EmailNotifications, PushNotifications))
            .FireAndForget();

        #region IFilter

        /// <summary>
        /// A null model is ignored.
        /// </summary>
        public void FillTo(FilterModelDto filterModel)
        {
            if (filterModel == null) return;
            filterModel.ForTelegram = TelegramNotifications;
            filterModel.ForEmail = EmailNotifications;
            filterModel.ForPush = PushNotifications;
        }

        /// <summary>
        /// Assigning the properties here triggers the change handlers when a value differs, so
        /// loading an enabled flag can run the tariff and prerequisite checks. The try/finally
        /// restores the popup flag to true even if an assignment throws.
        /// </summary>
        public Task FillFromAsync(FilterModelDto filterModel, CancellationToken cancellationToken = default)
        {
            if (filterModel == null) return Task.CompletedTask;

            try
            {
                _showNotificationsWarningPopup = false;

                TelegramNotifications = filterModel.ForTelegram;
                EmailNotifications = filterModel.ForEmail;
                PushNotifications = filterModel.ForPush;

                return Task.CompletedTask;
            }
            finally
            {
                _showNotificationsWarningPopup = true;
            }
        }

        /// <summary>
        /// A null model counts as different. Otherwise all three flags must match their model
        /// fields.
        /// </summary>
        public bool IsFilterTheSame(FilterModelDto filterModel)
        {
            if (filterModel == null) return false;

            if (TelegramNotifications != filterModel.ForTelegram) return false;

            if (EmailNotifications != filterModel.ForEmail) return false;

            if (PushNotifications != filterModel.ForPush) return false;

            return true;
        }

        #endregion
    }
}
