/*
 * Declares INotificationsApi against full /api/v1/notifications paths for settings, hub settings,
 * channels, read marks and the hub badge. The implementation class looks up these methods by name
 * and parameter types.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Models.RestRequests.Notification;
using Galralio.Core.Models.RestResponses;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    public interface INotificationsApi
    {
        /// <summary>
        /// Reads go to the v2 settings path, while the update below uses the settings path without
        /// v2.
        /// </summary>
        [Get("/api/v1/notifications/settings/v2")]
        Task<NotificationSettingsModel> GetNotificationSettingsAsync(CancellationToken ct);

        [Put("/api/v1/notifications/settings")]
        Task<NotificationSettingsModel> UpdateNotificationSettingsAsync(NotificationSettingsModel data, CancellationToken ct);

        [Get("/api/v1/notifications/hub/settings")]
        Task<HubNotificationSettingDto[]> GetHubSettingsAsync(CancellationToken ct);

        [Put("/api/v1/notifications/hub/settings")]
        Task HubSettingSaveAsync(PushSettingRequest data, CancellationToken ct);

        [Get("/api/v1/notifications/hub")]
        Task<NotificationChannelDto[]> GetHubAsync(CancellationToken ct);

        [Post("/api/v1/notifications/hub/{channelId:guid}")]
        Task<PushNoticeTotalDto> GetChannelAsync(ChannelMessagesRequest data, CancellationToken ct);

        /// <summary>
        /// Both MakeMessageAsReadAsync overloads share this PUT route, and only the parameter type,
        /// Guid[] or Guid, tells them apart. This is why the implementation resolves them with
        /// explicit Type arrays.
        /// </summary>
        [Put("/api/v1/notifications/hub/{channelId:guid}/read")]
        Task<BaseResponse> MakeMessageAsReadAsync(Guid[] pushIds,CancellationToken ct);

        [Put("/api/v1/notifications/hub/{channelId:guid}/read")]
        Task<BaseResponse> MakeMessageAsReadAsync(Guid pushId,CancellationToken ct);
        
        [Get("/api/v1/notifications/hub/badge")]
        Task<HubLiteDto> GetHubBadgeAsync(CancellationToken ct);
        
        [Put("/api/v1/notifications/hub/{channelId:guid}")]
        Task<BaseResponse> ReadPushesAsync(int channelId, CancellationToken ct);
    }
}
