/*
 * Declares IMobileApi methods against full /api/v1 paths for the wheel, dynamic texts,
 * installation, popups, store feedback, events, Firebase settings, tooltip onboarding and badges.
 * Their names and parameter lists are exactly those the implementation class resolves by method
 * name and parameter types.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests.Mobile;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.Mobile;
using Galralio.Core.Models.RestResponses.Popups;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;

namespace Galralio.Core.Services.Http.Api
{
    public interface IMobileApi
    {
        /// <summary>
        /// The {type} placeholder is filled from the WheelFortuneType parameter of the same name,
        /// so the wheel type becomes a path segment.
        /// </summary>
        [Get("/api/v1/wheel/spin/{type}")]
        Task<WheelOfFortuneResponse> SpinTheWheelOfFortune(WheelFortuneType type, CancellationToken cancellationToken);
        [Get("/api/v1/wheel/init/{type}")]
        Task<WheelOfFortuneResponse> InitWheelOfFortune(WheelFortuneType type, CancellationToken cancellationToken);
        [Get("/api/v1/mobile/dynamic/texts")]
        Task<DictionaryItemModelDto[]> GetDynamicTextsAsync(CancellationToken cancellationToken);
        /// <summary>
        /// The token parameter is sent under the name x-captcha-response instead of token. It is
        /// null when the caller omits it.
        /// </summary>
        [Post("/api/v1/mobile/installation")]
        // ReSharper disable once UseCancellationTokenForIO
        Task Installation(InstallationRequest request, CancellationToken cancellationToken, [AliasAs("x-captcha-response")]
            string token = null);
        [Get("/api/v1/mobile/onboarding/popups")]
        Task<PopupsResponse[]> GetPopups(CancellationToken cancellationToken);
        [Get("/api/v1/mobile/store/feedback/stub")]
        Task<bool> SendStoreFeedbackStub(StoreFeedbackStubDto data, CancellationToken cancellationToken);
        [Post("/api/v1/mobile/event")]
        Task Event(IClickstreamDictionary data, CancellationToken cancellationToken);
        [Get("/api/v1/mobile/firebase-settings")]
        Task<GetFirebaseSettingsDto> GetFirebaseSettingsAsync(CancellationToken cancellationToken);
        [Post("/api/v1/mobile/onboarding/tooltip")]
        Task CompleteTooltipOnboarding(TooltipOnboardingRequest data, CancellationToken cancellationToken);
        [Post("/api/v1/mobile/badges")]
        Task ClearBadges(IEnumerable<AppBadges> badges, CancellationToken cancellationToken);
    }
}
