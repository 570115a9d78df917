/*
 * Wraps each mobile backend endpoint of IMobileApi in a manager method, using one shared pattern.
 * Every call goes through HttpService.RequestAsync with a lambda that takes the ctPolly token
 * supplied by the request pipeline and forwards it to the API method. The caller's token is passed
 * alongside it. CheckResponse then turns the response into a success flag, and the method returns
 * either that flag or the Result payload. The fallback on failure differs per method: null, false,
 * an empty array or a fresh DTO. The current device platform, read from HProvider.Shared, gates
 * purchases and is sent when fetching constants.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Dorvira.Clickstream.Client;

using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestRequests.Mobile;
using Galralio.Core.Models.RestRequests.Notification;
using Galralio.Core.Models.RestRequests.Onboarding;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.Mobile;
using Galralio.Core.Models.RestResponses.Popups;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Services.Http.Api;
using Galralio.Core.Services.Platform.InAppPurchase;

namespace Galralio.Core.Managers.Mobile
{
    public class MobileManager : BaseManager<IMobileApi>, IMobileManager
    {
        public MobileManager(IMobileApi api) : base(api)
        {
        }

        public async Task RegisterTokenAsync(string token, HDevicePlatform platform, string appVersion,
                                             CancellationToken cancellationToken = default)
        {
            // Any platform value other than iOS is sent as Android, so a third platform would
            // register as Android.
            var request = new RegisterTokenRequest
            {
                Token = token,
                Os = platform == HDevicePlatform.iOS ? MobileOs.Ios : MobileOs.Android,
                Version = appVersion
            };

            // The request object is built once outside the lambda, so every attempt the pipeline
            // makes sends the same instance.
            await HttpService.RequestAsync(ctPolly => Api.RegisterTokenAsync(request, ctPolly),
                                           cancellationToken).ConfigureAwait(false);
        }

        public Task UnregisterTokenAsync(string token, CancellationToken cancellationToken = default)
        {
            var request = new UnregisterTokenRequest
            {
                Token = token
            };

            // The task is returned without awaiting, so any exception surfaces only when the
            // caller awaits it.
            return HttpService.RequestAsync(ctPolly => Api.UnregisterTokenAsync(request, ctPolly),
                                            cancellationToken);
        }

        public async Task<bool> SetSearchPushEnabled(bool value, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SetSearchPushEnabled(value, ctPolly),
                                                          cancellationToken);

            return CheckResponse(response);
        }

        public async Task<bool> SetDevicePushEnabled(bool value, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SetDevicePushEnabled(value, ctPolly),
                                                          cancellationToken);

            return CheckResponse(response, false);
        }

        public async Task<bool> ProvideInAppPurchase(InAppPurchaseTransaction transaction, string userPhone,
                                                     CancellationToken cancellationToken = default)
        {
            // On Android this returns false without a network call; only other platforms send the
            // receipt to the ApplePay endpoint.
            if (HProvider.Shared.DevicePlatform == HDevicePlatform.Android)
            {
                return false;
            }

            // Sends both the transaction's receipt and its current receipt, together with the
            // user's phone.
            var dto = new ReceiptPaymentDto(transaction.Receipt, transaction.CurrentReceipt, userPhone);
            var response = await HttpService.RequestAsync(ctPolly => Api.ApplePay(dto, ctPolly),
                                                          cancellationToken).ConfigureAwait(false);

            return CheckResponse(response);
        }

        public async Task<bool> ProvideInAppPurchase(string receipt, string userPhone,
                                                     CancellationToken cancellationToken = default)
        {
            if (HProvider.Shared.DevicePlatform == HDevicePlatform.Android)
            {
                return false;
            }

            // This overload has only a raw receipt string, so the current-receipt slot is sent as
            // null.
            var dto = new ReceiptPaymentDto(receipt, null, userPhone);
            var response = await HttpService.RequestAsync(ctPolly => Api.ApplePay(dto, ctPolly),
                                                          cancellationToken).ConfigureAwait(false);

            return CheckResponse(response);
        }

        public async Task<bool?> PingAsync(CancellationToken cancellationToken)
        {
            // The ping allows a 150-second timeout, longer than the pipeline's default if one
            // applies.
            var response = await HttpService.RequestAsync(ctPolly => Api.Ping(ctPolly), cancellationToken,
                                                          timeout: TimeSpan.FromSeconds(150)).ConfigureAwait(false);

            // Tri-state result. With no status code the method returns null. A 2xx code returns
            // true; for example, 204 gives true and 301 gives false because Ambiguous is 300 and
            // is excluded.
            return response.ErrorCode switch
            {
                { } code => code is >= System.Net.HttpStatusCode.OK and < System.Net.HttpStatusCode.Ambiguous,
                _ => null,
            };
        }

        public async Task<bool> PingWith401Async(CancellationToken cancellationToken)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.Ping(ctPolly), cancellationToken,
                                                          timeout: TimeSpan.FromSeconds(150)).ConfigureAwait(false);

            // A null status stays null after the cast and fails the pattern, giving false.
            var number = (int?)response.ErrorCode;

            // 401 counts as reachable, so 200 or 401 gives true while 403 or 500 gives false.
            return number is >= 200 and < 300 or 401;
        }

        public async Task<MobileConstantsDto> GetConstants(CancellationToken cancellationToken = default)
        {
            // The platform is sent as its enum member name, so the server can return
            // platform-specific constants.
            var response = await HttpService.RequestAsync(
                ctPolly => Api.GetConstants(HProvider.Shared.DevicePlatform.ToString(), ctPolly), cancellationToken);

            // Returns null when the check fails or when the payload itself is null.
            return CheckResponse(response) ? response?.Result : null;
        }

        public async Task<FlagsDto> GetFlags(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(
                ctPolly => Api.GetFlags(ctPolly), cancellationToken);

            // Never returns null: both a failed check and a null payload yield an empty FlagsDto.
            return CheckResponse(response) ? response?.Result ?? new FlagsDto() : new FlagsDto();
        }

        public async Task<bool> CheckDemoAccess(string token, CancellationToken cancellationToken = default)
        {
            // BaseUtcOffset is the zone's standard offset, without daylight saving, and .Hours
            // truncates minutes; for example, UTC+5:30 sends 5.
            var response = await HttpService.RequestAsync(
                ctPolly => Api.CheckDemoAccess(token, TimeZoneInfo.Local.BaseUtcOffset.Hours, ctPolly),
                cancellationToken);

            if (!CheckResponse(response, false))
            {
                return false;
            }

            // The payload is a string parsed with bool.TryParse, so "true" or "True" gives true,
            // while "yes", null or "false" gives false.
            return bool.TryParse(response.Result, out var val) && val;
        }

        public async Task<bool> SetDeviceLocationEnabled(bool value, CancellationToken cancellationToken = default)
        {
            var response = await HttpService
                                .RequestAsync(ctPolly => Api.SetDeviceLocationEnabled(value, ctPolly),
                                              cancellationToken);

            return CheckResponse(response, false);
        }

        public async Task<LocationResponse> DetectLocation(LocationRequest data,
                                                           CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.DetectLocation(data, ctPolly),
                                                          cancellationToken);

            // Null means either a failed check or an empty payload; callers cannot tell these
            // apart.
            return CheckResponse(response, false) ? response?.Result : null;
        }

        public async Task<bool> DemoAccess(string data, CancellationToken cancellationToken = default)
        {
            // Null, empty or whitespace-only data counts as granted access, and no request is
            // made.
            if (string.IsNullOrWhiteSpace(data))
            {
                return true;
            }

            var response = await HttpService.RequestAsync(
                ctPolly => Api.DemoAccess(data, TimeZoneInfo.Local.BaseUtcOffset.Hours, ctPolly),
                cancellationToken);

            return CheckResponse(response, false);
        }

        public async Task<WheelOfFortuneResponse> SpinTheWheelOfFortune(
            WheelFortuneType type, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SpinTheWheelOfFortune(type, ctPolly),
                                                          cancellationToken);

            // Success with a null payload returns an empty response object while failure returns
            // null, so callers can tell the two outcomes apart.
            return CheckResponse(response, false) ? response?.Result ?? new WheelOfFortuneResponse() : null;
        }

        public async Task<WheelOfFortuneResponse> InitWheelOfFortune(
            WheelFortuneType type, CancellationToken cancellationToken = default)
        {
            var response
            = await HttpService.RequestAsync(ctPolly => Api.InitWheelOfFortune(type, ctPolly), cancellationToken);

            // Follows the same success/failure mapping as the spin call: an empty object on
            // success without payload, null on failure.
            return CheckResponse(response, false) ? response?.Result ?? new WheelOfFortuneResponse() : null;
        }

        public async Task<bool> SendOnboardingAnswersAsync(OnboardingStepAnswers[] data, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SendOnboardingAnswersAsync(data, ctPolly),
                                                          cancellationToken);

            // The whole answer array goes in a single request; the result is only the success
            // flag.
            return CheckResponse(response, false);
        }

        public async Task<DictionaryItemModelDto[]> GetDynamicTextsAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetDynamicTextsAsync(ctPolly),
                                                          cancellationToken);

            // A failed check yields an empty array, but a successful check whose Result is null
            // returns null, so callers still need a null check.
            return CheckResponse(response, false) ? response?.Result : Array.Empty<DictionaryItemModelDto>();
        }

        public async Task<bool> SetInstallation(string installationId, string deviceId, string adjustId,
                                                string advertisingId, CancellationToken cancellationToken = default)
        {
            // All four identifiers are copied into the request as given, with no null or empty
            // checks here.
            var request = new InstallationRequest
            {
                InstallationId = installationId,
                DeviceId = deviceId,
                AdjustId = adjustId,
                AdvertisingId = advertisingId
            };

            // A fixed key string is passed as the third API argument. The NoRetry policy is
            // selected, so this endpoint is attempted once rather than retried.
            var response = await HttpService.RequestAsync(
                ctPolly => Api.Installation(request, ctPolly, "YOUR_INSTALLATION_KEY"), cancellationToken,
                retryPolicy: RetryPolicyTypes.NoRetry);

            return CheckResponse(response, false);
        }

        public async Task<PopupsResponse[]> GetPopups(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetPopups(ctPolly), cancellationToken);

            // Returns null on a failed check, not an empty array, unlike GetDynamicTextsAsync.
            return CheckResponse(response, false) ? response?.Result : null;
        }

        public async Task<bool> SendStoreFeedbackStubAsync(StoreFeedbackStubDto data, CancellationToken cancellationToken)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.SendStoreFeedbackStub(data, ctPolly),
                                                          cancellationToken);

            // This method takes no default for the cancellation token, so callers must always pass
            // one.
            return CheckResponse(response, false);
        }

        public async Task<bool> Event(IClickstreamDictionary data, CancellationToken cancellationToken = default)
        {
            // Forwards the clickstream dictionary as-is and reports only whether the response
            // passed the check.
            var response = await HttpService.RequestAsync(ctPolly => Api.Event(data, ctPolly), cancellationToken);

            return CheckResponse(response, false);
        }

        public async Task<GetFirebaseSettingsDto> GetFirebaseSettingsAsync(CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(ctPolly => Api.GetFirebaseSettingsAsync(ctPolly),
                                                          cancellationToken);

            // Never returns null: failure or a null payload both give a default
            // GetFirebaseSettingsDto.
            return CheckResponse(response, false) ? response.Result ?? new GetFirebaseSettingsDto() : new GetFirebaseSettingsDto();
        }

        public async Task<bool> CompleteTooltipOnboarding(TooltipOnboardings onboardings, CancellationToken cancellationToken = default)
        {
            // The enum value is wrapped in a TooltipOnboardingRequest inside the lambda, so each
            // attempt builds a new request object.
            var response = await HttpService.RequestAsync(ctPolly => Api.CompleteTooltipOnboarding(new TooltipOnboardingRequest
            {
                Onboarding = onboardings
            }, ctPolly), cancellationToken);
            return CheckResponse(response, false);
        }

        public async Task ClearBadgesAsync(IEnumerable<AppBadges> badges, CancellationToken cancellationToken = default)
        {
            // The response is awaited but never checked, so failures reported in the response do
            // not reach the caller; only exceptions do. The badges sequence is passed as given, so
            // a lazy enumerable is enumerated wherever the API serializes it.
            await HttpService.RequestAsync(ctPolly => Api.ClearBadges(badges, ctPolly), cancellationToken);
        }
    }
}
