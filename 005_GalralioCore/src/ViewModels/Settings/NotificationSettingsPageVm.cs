/*
 * Loads the hub notification settings when the page first appears and exposes each one as an item
 * view model. The constructor wraps the load in a command and triggers it from the first-appearing
 * stream. That subscription is disposed together with SubscriptionDisposables.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Notifications;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Settings.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Settings
{
    /// <summary>
    /// Vm страницы настроек уведомлений
    /// </summary>
    public class NotificationSettingsPageVm : BasePageViewModel
    {
        private readonly INotificationsManager _notificationsManager;

        [Reactive] public NotificationSettingItemViewModel[] NotificationSettings { get; private set; }

        public NotificationSettingsPageVm(INotificationsManager notificationsManager)
        {
            _notificationsManager = notificationsManager;

            var getNotificationSettings = BaseViewModelExtensions.CreateCommandFromTask(this,
                GetNotificationSettings);

            IsFirstAppearingObservable
                .ToSignal()
                .InvokeCommand(getNotificationSettings)
                .DisposeWith(SubscriptionDisposables);
        }

        private async Task GetNotificationSettings()
        {
            var notifyList = await _notificationsManager.GetHubSettingsAsync();

            // A null result returns early, so NotificationSettings keeps its previous value, which
            // is null before any successful load.
            if (notifyList == null)
            {
                return;
            }

            // The whole array is replaced rather than edited in place, so the Reactive setter
            // raises one change notification for the new list.
            NotificationSettings = notifyList
                .Select(n => new NotificationSettingItemViewModel(n))
                .ToArray();
        }
    }
}
