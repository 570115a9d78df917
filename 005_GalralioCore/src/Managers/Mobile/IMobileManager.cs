/*
 * Declares the asynchronous contract for device-level operations. These cover push tokens and
 * toggles, in-app purchase delivery, connectivity pings, constants and flags, demo access,
 * onboarding answers, the wheel of fortune, popups, clickstream events and badge clearing. Every
 * member returns a Task and accepts an optional CancellationToken that defaults to none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestRequests.Onboarding;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.Popups;
using Galralio.Core.Services.Platform.InAppPurchase;

namespace Galralio.Core.Managers.Mobile
{
    public interface IMobileManager
    {
        /// <summary>
        /// RegisterTokenAsync and UnregisterTokenAsync both return a bare Task, so no success flag
        /// reaches the caller. Registration also carries the device platform and app version.
        /// </summary>
        Task RegisterTokenAsync( string token, HDevicePlatform platform, string appVersion, CancellationToken cancellationToken = default);

        Task UnregisterTokenAsync( string token, CancellationToken cancellationToken = default);

        Task<bool> SetSearchPushEnabled(bool value, CancellationToken cancellationToken = default);

        Task<bool> SetDevicePushEnabled( bool value, CancellationToken cancellationToken = default);

        /// <summary>
        /// Two overloads deliver a purchase: this one from an InAppPurchaseTransaction object, the
        /// next from a raw receipt string. Both also take the user's phone and report a bool.
        /// </summary>
        Task<bool> ProvideInAppPurchase(InAppPurchaseTransaction transaction, string userPhone, CancellationToken cancellationToken = default);

        Task<bool> ProvideInAppPurchase(string receipt, string userPhone, CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike PingWith401Async, this returns a nullable bool, which gives callers a third
        /// result besides true and false.
        /// </summary>
        Task<bool?> PingAsync(CancellationToken cancellationToken = default);

        Task<bool> PingWith401Async(CancellationToken cancellationToken = default);

        Task<MobileConstantsDto> GetConstants(CancellationToken cancellationToken = default);

        Task<FlagsDto> GetFlags(CancellationToken cancellationToken = default);

        Task<bool> CheckDemoAccess(string token, CancellationToken cancellationToken = default);

        Task<bool> SetDeviceLocationEnabled(bool value, CancellationToken cancellationToken = default);

        Task<LocationResponse> DetectLocation(LocationRequest data, CancellationToken cancellationToken = default);

        Task<bool> DemoAccess(string data, CancellationToken cancellationToken = default);

        Task<bool> SendOnboardingAnswersAsync(OnboardingStepAnswers[] data, CancellationToken cancellationToken = default);

        /// <summary>
        /// SpinTheWheelOfFortune and InitWheelOfFortune share the WheelFortuneType parameter and
        /// the WheelOfFortuneResponse result type.
        /// </summary>
        Task<WheelOfFortuneResponse> SpinTheWheelOfFortune(WheelFortuneType type, CancellationToken cancellationToken = default);

        Task<WheelOfFortuneResponse> InitWheelOfFortune(WheelFortuneType type, CancellationToken cancellationToken = default);

        Task<DictionaryItemModelDto[]> GetDynamicTextsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes four separate identifier strings in one call and reports a single bool for all of
        /// them.
        /// </summary>
        Task<bool> SetInstallation( string installationId, string deviceId, string adjustId, string advertisingId, CancellationToken cancellationToken = default);

        Task<PopupsResponse[]> GetPopups(CancellationToken cancellationToken = default);

        Task<bool> SendStoreFeedbackStubAsync(StoreFeedbackStubDto data, CancellationToken cancellationToken = default);

        /// <summary>
        /// The event payload is an IClickstreamDictionary taken from the imported clickstream
        /// client namespace.
        /// </summary>
        Task<bool> Event(IClickstreamDictionary data, CancellationToken cancellationToken = default);

        /// <summary>
        /// The return type is written fully qualified because its namespace is not among this
        /// file's using directives.
        /// </summary>
        Task<Galralio.Core.Models.RestResponses.Mobile.GetFirebaseSettingsDto> GetFirebaseSettingsAsync(CancellationToken cancellationToken = default);

        Task<bool> CompleteTooltipOnboarding(TooltipOnboardings onboardings, CancellationToken cancellationToken = default);

        /// <summary>
        /// Accepts any enumerable of AppBadges, so one call can cover several badges. It returns a
        /// bare Task with no result.
        /// </summary>
        Task ClearBadgesAsync(IEnumerable<AppBadges> badges, CancellationToken cancellationToken = default);
    }
}
