/*
 * Backs an overlay where the user sets push, email and Telegram notifications for saved searches,
 * taking starting values in through UpdateData and handing them back through Result. The toggles
 * live in a SearchNotificationsFilterViewModel that this class builds, and its two callbacks only
 * send clickstream events.
 */
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Managers.Account;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common.Filters;

namespace Galralio.Core.ViewModels.Search.MySearches
{
    public class ConfigureNotificationsPageViewModel : BaseOverlayVm<ConfigureNotificationsNavigationParameter,
                                                                      ConfigureNotificationsNavigationParameter>
    {
        public ConfigureNotificationsPageViewModel(IDialogsService dialogsService, ISettingsService settingsService, IAccountManager accountManager)
        {
            // The component gets two callbacks: OnNotificationChanged receives a tuple of all
            // three channel flags, and the lambda logs one channel's type and status; neither
            // changes this class's state.
            NotificationsComponent = new SearchNotificationsFilterViewModel(
                dialogsService, 
                settingsService, 
                accountManager,
                OnNotificationChanged,
                (type, status) => ClickstreamProvider.Instance.Send(new LorvitraMySearchesNotificationV1(status, type)));
		}

        public SearchNotificationsFilterViewModel NotificationsComponent { get; }

		protected override ConfigureNotificationsNavigationParameter Result
        {
            // A new parameter is built on every read from the component's current flags, so it
            // reflects the toggles at the moment Result is read.
            get =>
                new (NotificationsComponent.PushNotifications, 
                     NotificationsComponent.EmailNotifications, 
                     NotificationsComponent.TelegramNotifications);
            // Assignments are ignored because the value is derived entirely from
            // NotificationsComponent.
            set { }
        }

        public override void UpdateData(ConfigureNotificationsNavigationParameter? parameter)
        {
            // A null parameter leaves the component's current flags as they are.
            if (parameter == null)
            {
                return;
            }
            
            NotificationsComponent.PushNotifications = parameter.IsPushNotificationsEnabled;
            NotificationsComponent.TelegramNotifications = parameter.IsTelegramNotificationsEnabled;
            NotificationsComponent.EmailNotifications = parameter.IsEmailNotificationsEnabled;
        }

        private Task OnNotificationChanged((bool telegram, bool email, bool push) data)
        {
            // Sends one event per channel in push, telegram, email order, each carrying the flag
            // as bool.ToString, for example "True" or "False".
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesNotificationV1(data.push.ToString(), "push"));
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesNotificationV1(data.telegram.ToString(), "telegram"));
            ClickstreamProvider.Instance.Send(new LorvitraMySearchesNotificationV1(data.email.ToString(), "email"));

            return Task.CompletedTask;
        }
    }
}
