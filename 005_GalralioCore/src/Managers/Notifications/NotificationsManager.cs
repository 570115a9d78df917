/*
 * Wraps each notification endpoint of the injected API in the same pattern. The API call is passed
 * as a delegate to HttpService.RequestAsync along with the caller's cancellation token. The
 * response is then run through CheckResponse from the base manager. Methods with a payload return
 * it only when the check passes and null otherwise, while the bool methods return the check's
 * outcome itself. No state is kept between calls beyond what BaseManager holds.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Models.RestRequests.Notification;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Services.Http.Api;
using Serilog;

namespace Galralio.Core.Managers.Notifications
{
    /// <inheritdoc cref="INotificationsManager" />
    public class NotificationsManager : BaseManager<INotificationsApi>, INotificationsManager
    {
        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="api"></param>
        public NotificationsManager(INotificationsApi api)
            : base(api)
        {
        }

        /// <inheritdoc />
        public async Task<NotificationSettingsModel?> GetNotificationSettingsAsync(
            CancellationToken cancellationToken = default)
        {
            // The delegate uses the token that RequestAsync hands it as ctPolly rather than
            // capturing cancellationToken, which goes to RequestAsync separately.
            var result = await HttpService.RequestAsync(
                ctPolly => Api.GetNotificationSettingsAsync(ctPolly), cancellationToken);

            // Unlike the hub methods below, this check relies on CheckResponse's default second
            // argument.
            return CheckResponse(result) ? result.Result : null;
        }

        /// <inheritdoc />
        public async Task<NotificationSettingsModel?> UpdateNotificationSettingsAsync(
            NotificationSettingsModel data,
            CancellationToken cancellationToken = default)
        {
            // The returned settings are the ones the server sends back; a failed check gives null,
            // not the data that was sent.
            var result = await HttpService.RequestAsync(
                ctPolly => Api.UpdateNotificationSettingsAsync(data,  ctPolly), cancellationToken);

            return CheckResponse(result) ? result.Result : null;
        }

        /// <inheritdoc />
        public async Task<HubNotificationSettingDto[]?> GetHubSettingsAsync(
            CancellationToken cancellationToken = default)
        {
            var result = await HttpService.RequestAsync(
                ctPolly => Api.GetHubSettingsAsync(ctPolly), 
                cancellationToken);

            // The hub methods pass false as the second argument of CheckResponse, unlike the two
            // settings calls above.
            return CheckResponse(result, false) ? result.Result : null;
        }

        /// <inheritdoc />
        public async Task<bool> HubSettingSaveAsync(
            PushSettingRequest data,
            CancellationToken cancellationToken = default)
        {
            var result = await HttpService.RequestAsync(
                ctPolly => Api.HubSettingSaveAsync(data, ctPolly), cancellationToken);

            // Only success or failure is reported; any response body is not returned.
            return CheckResponse(result, false);
        }

        /// <inheritdoc />
        public async Task<NotificationChannelDto[]?> GetHubAsync(CancellationToken cancellationToken = default)
        {
            var result = await HttpService.RequestAsync(
                ctPolly => Api.GetHubAsync(ctPolly), cancellationToken);

            return CheckResponse(result, false) ? result.Result : null;
        }

        /// <inheritdoc />
        public async Task<PushNoticeTotalDto?> GetChannelAsync(
            ChannelMessagesRequest data,
            CancellationToken cancellationToken = default)
        {
            var result = await HttpService.RequestAsync(
                ctPolly => Api.GetChannelAsync(data, ctPolly), cancellationToken);

            return CheckResponse(result, false) ? result.Result : null;
        }

        /// <inheritdoc />
        public async Task<bool> MakeMessageAsReadAsync(
            Guid pushId,
            CancellationToken cancellationToken = default)
        {
            // Marking a single push as read passes RetryPolicyTypes.NoRetry, with default for the
            // third argument, while the array overload below leaves those arguments unset.
            var result = await HttpService.RequestAsync(
                ctPolly => Api.MakeMessageAsReadAsync(pushId, ctPolly), 
                cancellationToken, 
                default, 
                RetryPolicyTypes.NoRetry);

            return CheckResponse(result, false);
        }

        /// <inheritdoc />
        public async Task<bool> MakeMessageAsReadAsync(
            Guid[] pushIds,
            CancellationToken cancellationToken = default)
        {
            // The batch overload omits the policy arguments, so RequestAsync falls back to its own
            // defaults for them.
            var result = await HttpService.RequestAsync(
                ctPolly => Api.MakeMessageAsReadAsync(pushIds, ctPolly), cancellationToken);

            return CheckResponse(result, false);
        }

        /// <inheritdoc />
        public async Task<HubLiteDto?> GetHubBadgeAsync(CancellationToken ct = default)
        {
            var result = await HttpService.RequestAsync(
                ctPolly => Api.GetHubBadgeAsync(ctPolly), ct);

            // This early return behaves the same as the ternary form used in the other methods.
            if (!CheckResponse(result))
                return null;

            return result.Result;
        }

        /// <inheritdoc />
        public async Task<bool> ReadPushesAsync(int channelId, CancellationToken ct = default)
        {
            // Like the single-message read, this call passes RetryPolicyTypes.NoRetry, with null
            // for the third argument.
            var result = await HttpService.RequestAsync(
                ctPolly => Api.ReadPushesAsync(channelId, ctPolly),
                ct, null, RetryPolicyTypes.NoRetry);

            return CheckResponse(result, false);
        }
    }
}
