/*
 * Declares the asynchronous contract for notification settings, hub settings, channels and read
 * state. Settings round-trip through NotificationSettingsModel, which the update call both takes
 * and returns. Channel contents are fetched with a ChannelMessagesRequest, and every member
 * accepts an optional CancellationToken.
 */
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Models.RestRequests.Notification;

namespace Galralio.Core.Managers.Notifications;

public interface INotificationsManager
{
    Task<NotificationSettingsModel> GetNotificationSettingsAsync(CancellationToken cancellationToken = default);

    Task<NotificationSettingsModel> UpdateNotificationSettingsAsync(NotificationSettingsModel data, CancellationToken cancellationToken = default);

    Task<HubNotificationSettingDto[]> GetHubSettingsAsync(CancellationToken cancellationToken = default);

    Task<bool> HubSettingSaveAsync(PushSettingRequest data, CancellationToken cancellationToken = default);

    Task<NotificationChannelDto[]> GetHubAsync(CancellationToken cancellationToken = default);

    Task<PushNoticeTotalDto> GetChannelAsync(ChannelMessagesRequest data, CancellationToken cancellationToken = default);

    /// <summary>
    /// Two overloads mark pushes as read: this one takes an array of Guid ids for a batch, the next
    /// a single Guid. ReadPushesAsync works by integer channel id instead.
    /// </summary>
    Task<bool> MakeMessageAsReadAsync(Guid[] pushIds, CancellationToken cancellationToken = default);

    Task<bool> MakeMessageAsReadAsync(Guid pushId, CancellationToken cancellationToken = default);

    Task<HubLiteDto> GetHubBadgeAsync(CancellationToken cancellationToken = default);

    Task<bool> ReadPushesAsync(int channelId, CancellationToken cancellationToken = default);
}
