/*
 * Declares INotificationsApi under the /Notifications controller path. Request objects travel as
 * bodies, and single ids are placed in the route.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Models.RestRequests.Notification;
using Galralio.Core.Models.RestResponses;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Notifications")]
    public interface INotificationsApi
    {
        [Get("/GetNotificationSettings")]
        Task<NotificationSettingsModel> GetNotificationSettingsAsync(CancellationToken ct);

        [Put("/UpdateNotificationSettings")]
        Task<NotificationSettingsModel> UpdateNotificationSettingsAsync([Body] NotificationSettingsModel data, CancellationToken ct);

        [Get("/HubSettings")]
        Task<HubNotificationSettingDto[]> GetHubSettingsAsync(CancellationToken ct);

        [Post("/HubSettingSave")]
        Task HubSettingSaveAsync([Body] PushSettingRequest data, CancellationToken ct);

        [Get("/Hub")]
        Task<NotificationChannelDto[]> GetHubAsync(CancellationToken ct);

        [Post("/Channel")]
        Task<PushNoticeTotalDto> GetChannelAsync([Body] ChannelMessagesRequest data, CancellationToken ct);

        /// <summary>
        /// The whole id array is sent as the POST body.
        /// </summary>
        [Post("/Read")]
        Task<BaseResponse> MakeMessageAsReadAsync([Body] Guid[] pushIds, CancellationToken ct);

        /// <summary>
        /// The single-id overload puts pushId in the path as /ReadPush/{pushId}, unlike the array
        /// overload above.
        /// </summary>
        [Get("/ReadPush/{pushId}")]
        Task<BaseResponse> MakeMessageAsReadAsync(Guid pushId, CancellationToken ct);

        [Get("/HubBadge")]
        Task<HubLiteDto> GetHubBadgeAsync(CancellationToken ct);

        /// <summary>
        /// channelId fills the path segment, so 42 gives /ReadPushes/42.
        /// </summary>
        [Get("/ReadPushes/{channelId}")]
        Task<BaseResponse> ReadPushesAsync(int channelId, CancellationToken ct);
    }
}
