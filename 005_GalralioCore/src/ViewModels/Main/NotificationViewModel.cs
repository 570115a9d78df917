/*
 * Loads notification hub state through INotificationsManager and exposes three reactive flags. The
 * hub command stores the channel list and sets HasNotificationHub when it is non-empty, and
 * HasUnreadMessages when any channel's badge is positive. The badge command refreshes only
 * HasUnreadMessages from GetHubBadgeAsync. Both commands recompute HasNotification as the
 * conjunction of the two flags, so the badge command cannot raise it until a hub load has returned
 * at least one channel.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Notifications;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Main;

public class NotificationViewModel : BaseViewModel
{
	private readonly INotificationsManager _notificationsManager;

	public NotificationChannelDto[] notificationChannels;

	public NotificationViewModel(INotificationsManager notificationsManager)
	{
		_notificationsManager = notificationsManager;

		NotificationHubCommand = this.CreateCommandFromTask(new Func<Task>(GetNotificationsHub), null, true, true, false, 2000);
		NotificationBadgeCommand = this.CreateCommandFromTask(new Func<Task>(GetHubBadge), null, true, true, false, 2000);
	}

	public ICommand NotificationHubCommand { get; }

	public ICommand NotificationBadgeCommand { get; }

	[Reactive]
	public bool HasNotificationHub { get; set; }

	[Reactive]
	public bool HasUnreadMessages { get; set; }

	[Reactive]
	public bool HasNotification { get; set; }

	private async Task GetNotificationsHub()
	{
		NotificationChannelDto[] notificationChannelDtos = await _notificationsManager.GetHubAsync();
		notificationChannels = notificationChannelDtos;
		notificationChannelDtos = notificationChannels;
		// On a null or empty result HasUnreadMessages keeps its previous value, but
		// HasNotification still becomes false.
		if (notificationChannelDtos != null && notificationChannelDtos.Length > 0)
		{
			HasNotificationHub = true;
			HasUnreadMessages = Enumerable.Any(from a in notificationChannels
											   select a, (NotificationChannelDto item) => item.Badge > 0);
		}
		else
		{
			HasNotificationHub = false;
		}
		HasNotification = HasNotificationHub && HasUnreadMessages;
	}

	private async Task GetHubBadge()
	{
		HubLiteDto hubLiteDto = await _notificationsManager.GetHubBadgeAsync();
		// A null DTO turns the comparison false, so a failed badge lookup clears the unread flag.
		HasUnreadMessages = hubLiteDto?.Badge > 0;
		HasNotification = HasNotificationHub && HasUnreadMessages;
	}
}
