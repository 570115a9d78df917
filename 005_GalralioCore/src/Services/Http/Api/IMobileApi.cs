/*
 * Declares IMobileApi under the /Mobile controller path, with short routes for push tokens, push
 * and location switches, Apple Pay receipts, demo access, onboarding, the wheel, installation,
 * popups, events, Firebase settings and badges. Bodies marked Serialized go through Refit's
 * configured content serializer. Parameters without an attribute and without a route placeholder
 * go to the query string. The CancellationToken parameters cancel requests and are never sent.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Client;
using Galralio.Core.Common.Rest;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests;
using Galralio.Core.Models.RestRequests.Mobile;
using Galralio.Core.Models.RestRequests.Notification;
using Galralio.Core.Models.RestRequests.Onboarding;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.Mobile;
using Galralio.Core.Models.RestResponses.Popups;
using Galralio.Core.Models.RestResponses.Tariffs;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    /// <summary>
    /// Различные вспомогательные методы
    /// </summary>
    [ControllerPath("/Mobile")]
    public interface IMobileApi
    {
        /// <summary>
        /// The RegisterTokenRequest is serialized as the whole request body.
        /// </summary>
        [Post("/RegisterToken")]
        Task RegisterTokenAsync([Body(BodySerializationMethod.Serialized)] RegisterTokenRequest data, CancellationToken ct);

        [Post("/UnregisterToken")]
        Task UnregisterTokenAsync([Body(BodySerializationMethod.Serialized)] UnregisterTokenRequest data, CancellationToken ct);

        /// <summary>
        /// The bool is the entire request body, so the server receives a single true or false
        /// value.
        /// </summary>
        [Post("/SetSearchPushEnabled")]
        Task SetSearchPushEnabled([Body] bool value, CancellationToken ct);

        [Post("/SetDevicePushEnabled")]
        Task SetDevicePushEnabled([Body] bool value, CancellationToken ct);

        [Post("/ApplePay")]
        Task<BaseResponse> ApplePay(
            [Body(BodySerializationMethod.Serialized)] ReceiptPaymentDto postDto,
            CancellationToken ct);

        [Get("/Ping")]
        Task Ping(CancellationToken cancellationToken);

        //Вспомогательные методы
        [Get("/Constants")]
        Task<MobileConstantsDto> GetConstants(
            string platform,
            CancellationToken cancellationToken);

        [Get("/GetFlags")]
        Task<FlagsDto> GetFlags(
            CancellationToken cancellationToken);
        
        /// <summary>
        /// token is the serialized body. utcHoursOffset has no attribute and no placeholder, so it
        /// is sent as a query parameter, for example ?utcHoursOffset=3.
        /// </summary>
        [Post("/CheckDemoAccess")]
        Task<string> CheckDemoAccess(
            [Body(BodySerializationMethod.Serialized)]
            string token, int utcHoursOffset,
            CancellationToken cancellationToken);

        [Post("/SetDeviceLocationEnabled")]
        Task SetDeviceLocationEnabled([Body] bool value, CancellationToken ct);

        [Post("/DetectLocation")]
        Task<LocationResponse> DetectLocation([Body(BodySerializationMethod.Serialized)] LocationRequest data, CancellationToken ct);

        /// <summary>
        /// This is a HEAD request: data is sent as the Cookie header value, and utcHoursOffset goes
        /// to the query string as in CheckDemoAccess.
        /// </summary>
        [Head("/DemoAccess")]
        Task<string> DemoAccess(
            [Header("Cookie")] string data,
            int utcHoursOffset,
            CancellationToken cancellationToken);

        /// <summary>
        /// The whole array of OnboardingStepAnswers is serialized as one request body.
        /// </summary>
        [Post("/SendOnboardingAnswers")]
        Task SendOnboardingAnswersAsync(
            [Body(BodySerializationMethod.Serialized)] OnboardingStepAnswers[] data,
            CancellationToken cancellationToken);

        /// <summary>
        /// This route has no {type} placeholder, so type is sent as a query parameter rather than a
        /// path segment.
        /// </summary>
        [Get("/SpinTheWheelOfFortune")]
        Task<WheelOfFortuneResponse> SpinTheWheelOfFortune(
            WheelFortuneType type,
            CancellationToken cancellationToken);

        [Get("/InitWheelOfFortune")]
        Task<WheelOfFortuneResponse> InitWheelOfFortune(
            WheelFortuneType type,
            CancellationToken cancellationToken);

        [Get("/GetDynamicTexts")]
        Task<DictionaryItemModelDto[]> GetDynamicTextsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// When the caller omits token, the default declared here is sent as the Authorization
        /// header.
        /// </summary>
        [Post("/Installation")]
        Task Installation(
            [Body(BodySerializationMethod.Serialized)] InstallationRequest request,
            CancellationToken cancellationToken,
            [Header("Authorization")] string token = "<installation-token>");

        [Get("/GetPopups")]
        Task<PopupsResponse[]> GetPopups(CancellationToken cancellationToken);

        [Post("/SendStoreFeedbackStub")]
        Task<bool> SendStoreFeedbackStub(
            [Body(BodySerializationMethod.Serialized)] StoreFeedbackStubDto data,
            CancellationToken cancellationToken);

        [Post("/Event")]
        Task Event([Body(BodySerializationMethod.Serialized)] IClickstreamDictionary data, CancellationToken cancellationToken);

        [Get("/GetFirebaseSettings")]
        Task<GetFirebaseSettingsDto> GetFirebaseSettingsAsync(CancellationToken cancellationToken);

        [Post("/CompleteTooltipOnboarding")]
        Task CompleteTooltipOnboarding(
            [Body(BodySerializationMethod.Serialized)] TooltipOnboardingRequest data,
            CancellationToken cancellationToken);

        /// <summary>
        /// CollectionFormat.Multi repeats the query key once per element: badges A and B become
        /// ?badges=A&amp;badges=B.
        /// </summary>
        [Post("/ClearBadges")]
        Task ClearBadges([Query(CollectionFormat.Multi)] IEnumerable<AppBadges> badges, CancellationToken cancellationToken);
    }
}
