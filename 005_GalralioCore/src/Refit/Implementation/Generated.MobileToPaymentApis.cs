/*
 * Implements the Refit interfaces IMobileApi, IMyAccountApi, INotificationsApi and IPaymentApi as
 * classes nested in GeneratedGalralio_Core. Every method follows the same path. It boxes its
 * parameters into an object array in declaration order and asks the IRequestBuilder for a request
 * function, keyed by the method name and the exact parameter types. It then invokes that function
 * with the instance's HttpClient Client and the arguments, and casts the returned object to the
 * interface's Task type. The HTTP verb, route and parameter binding are not written here: the
 * builder takes them from the matching interface declaration.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using Dorvira.Clickstream.Client;
using Galralio.Core.Enums;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Mobile;
using Galralio.Core.Models.Dto.Notifications;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests.Mobile;
using Galralio.Core.Models.RestRequests.Notification;
using Galralio.Core.Models.RestRequests.Payment;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Games;
using Galralio.Core.Models.RestResponses.Mobile;
using Galralio.Core.Models.RestResponses.Payment;
using Galralio.Core.Models.RestResponses.Popups;
using Galralio.Core.Services.Http.Api;

namespace Refit.Implementation
{
    /// <inheritdoc />
    static partial class GeneratedGalralio_Core
    {
        /// <inheritdoc />
        partial class GalralioCoreServicesHttpApiIMobileApi : Galralio.Core.Services.Http.Api.IMobileApi
        {
            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.Games.WheelOfFortuneResponse> global::Galralio.Core.Services.Http.Api.IMobileApi.SpinTheWheelOfFortune(Galralio.Core.Enums.WheelFortuneType@type, System.Threading.CancellationToken cancellationToken) {
                // The values must sit in the same order as the Type array on the next line,
                // because each position pairs a value with the interface parameter of that type.
                // The enum value is boxed into the object array, and the cancellation token
                // travels with the other arguments.
                var arguments = new object[] { @type, @cancellationToken };
                // The name "SpinTheWheelOfFortune" plus the two parameter types select the
                // interface method, and the returned function is called at once with Client and
                // the arguments. The cast throws InvalidCastException if that function returns
                // anything other than a Task<WheelOfFortuneResponse>.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Games.WheelOfFortuneResponse>)requestBuilder.BuildRestResultFuncForMethod("SpinTheWheelOfFortune", new Type[] { typeof(Galralio.Core.Enums.WheelFortuneType), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                // The task is returned without being awaited here, so the caller observes its
                // completion and any fault.
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.Games.WheelOfFortuneResponse> global::Galralio.Core.Services.Http.Api.IMobileApi.InitWheelOfFortune(Galralio.Core.Enums.WheelFortuneType@type, System.Threading.CancellationToken cancellationToken) {
                // The argument layout is the same as for SpinTheWheelOfFortune: the wheel type
                // first, then the token.
                var arguments = new object[] { @type, @cancellationToken };
                // Both wheel methods take a WheelFortuneType and a CancellationToken and return
                // WheelOfFortuneResponse. This name string is therefore the only thing that
                // decides which of the two declarations, and so which route, the builder uses.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Games.WheelOfFortuneResponse>)requestBuilder.BuildRestResultFuncForMethod("InitWheelOfFortune", new Type[] { typeof(Galralio.Core.Enums.WheelFortuneType), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.Dto.Search.DictionaryItemModelDto[]> global::Galralio.Core.Services.Http.Api.IMobileApi.GetDynamicTextsAsync(System.Threading.CancellationToken cancellationToken) {
                // With no data parameter, the array holds only the token. It is still passed so
                // that the request can be cancelled.
                var arguments = new object[] { @cancellationToken };
                // The Type array has a single entry because the method takes only the token. The
                // cast is to a task of DictionaryItemModelDto[], matching the interface return
                // type exactly.
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Search.DictionaryItemModelDto[]>)requestBuilder.BuildRestResultFuncForMethod("GetDynamicTextsAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task global::Galralio.Core.Services.Http.Api.IMobileApi.Installation(Galralio.Core.Models.RestRequests.Mobile.InstallationRequest request, System.Threading.CancellationToken cancellationToken, string token) {
                // Any default the interface declares for token is inserted by the compiler at the
                // call site. The array therefore always has three slots, in the order request,
                // cancellationToken, token, and token may be null.
                var arguments = new object[] { request, cancellationToken, token };
                // The three-entry Type array keeps string last, as in the declaration where token
                // follows the cancellation token. The non-generic Task cast gives callers
                // completion or failure only, no value.
                var invocationResult = ((Task)requestBuilder.BuildRestResultFuncForMethod("Installation", new Type[] { typeof(Galralio.Core.Models.RestRequests.Mobile.InstallationRequest), typeof(System.Threading.CancellationToken), typeof(string) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.Popups.PopupsResponse[]> global::Galralio.Core.Services.Http.Api.IMobileApi.GetPopups(System.Threading.CancellationToken cancellationToken) {
                // Only the token is passed; the popups come back through the task result.
                var arguments = new object[] { @cancellationToken };
                // The cast must be to Task<PopupsResponse[]>; a different element or collection
                // type would not match the object the request function returns.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Popups.PopupsResponse[]>)requestBuilder.BuildRestResultFuncForMethod("GetPopups", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<bool> global::Galralio.Core.Services.Http.Api.IMobileApi.SendStoreFeedbackStub(Galralio.Core.Models.Dto.Mobile.StoreFeedbackStubDto data, System.Threading.CancellationToken cancellationToken) {
                // The StoreFeedbackStubDto goes first and the token second, matching the Type
                // array below.
                var arguments = new object[] { @data, @cancellationToken };
                // The result is a Task<bool>, so the function must produce a boolean task for this
                // cast to succeed.
                var invocationResult = ((Task<bool>)requestBuilder.BuildRestResultFuncForMethod("SendStoreFeedbackStub", new Type[] { typeof(Galralio.Core.Models.Dto.Mobile.StoreFeedbackStubDto), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task global::Galralio.Core.Services.Http.Api.IMobileApi.Event(Dorvira.Clickstream.Client.IClickstreamDictionary data, System.Threading.CancellationToken cancellationToken) {
                // data is placed in the array as passed, whatever concrete class implements
                // IClickstreamDictionary.
                var arguments = new object[] { @data, @cancellationToken };
                // typeof(IClickstreamDictionary) is the declared parameter type, not the runtime
                // type of data. That is why any implementation of the dictionary interface passes
                // the lookup.
                var invocationResult = ((Task)requestBuilder.BuildRestResultFuncForMethod("Event", new Type[] { typeof(Dorvira.Clickstream.Client.IClickstreamDictionary), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.Mobile.GetFirebaseSettingsDto> global::Galralio.Core.Services.Http.Api.IMobileApi.GetFirebaseSettingsAsync(System.Threading.CancellationToken cancellationToken) {
                // A token-only call like GetDynamicTextsAsync, but the result is a single
                // GetFirebaseSettingsDto rather than an array.
                var arguments = new object[] { @cancellationToken };
                // The method name string must match the interface member exactly, including the
                // Async suffix, or the lookup finds no declaration.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Mobile.GetFirebaseSettingsDto>)requestBuilder.BuildRestResultFuncForMethod("GetFirebaseSettingsAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task global::Galralio.Core.Services.Http.Api.IMobileApi.CompleteTooltipOnboarding(Galralio.Core.Models.RestRequests.Mobile.TooltipOnboardingRequest data, System.Threading.CancellationToken cancellationToken) {
                // The TooltipOnboardingRequest and the token are the only arguments; nothing is
                // returned beyond completion.
                var arguments = new object[] { @data, @cancellationToken };
                // The non-generic Task cast is used because the interface method returns plain
                // Task.
                var invocationResult = ((Task)requestBuilder.BuildRestResultFuncForMethod("CompleteTooltipOnboarding", new Type[] { typeof(Galralio.Core.Models.RestRequests.Mobile.TooltipOnboardingRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task global::Galralio.Core.Services.Http.Api.IMobileApi.ClearBadges(System.Collections.Generic.IEnumerable<Galralio.Core.Enums.AppBadges> badges, System.Threading.CancellationToken cancellationToken) {
                // badges is stored as the sequence object itself; its elements are not copied or
                // enumerated here.
                var arguments = new object[] { @badges, @cancellationToken };
                // The Type array names IEnumerable<AppBadges>, the declared type. A List or array
                // of AppBadges passed by the caller still resolves to this method.
                var invocationResult = ((Task)requestBuilder.BuildRestResultFuncForMethod("ClearBadges", new Type[] { typeof(System.Collections.Generic.IEnumerable<Galralio.Core.Enums.AppBadges>), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIMyAccountApi : Galralio.Core.Services.Http.Api.IMyAccountApi
        {
            /// <summary>
            /// Set once in the constructor and read by every method to turn a method name and
            /// parameter types into a request function.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public HttpClient Client { get; }

            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIMyAccountApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Client is get-only, so the HttpClient given here is the one every request from
                // this instance goes through.
                Client = client;
                // The builder must be stored before any method runs, because each call
                // dereferences this field.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.RestResponses.Account.HeaderInfoModel> GetHeaderInfoAsync(System.Threading.CancellationToken ct) {
                // Calls made on a variable typed as this class reach this public method. Calls
                // through IMyAccountApi reach the explicit implementation below. Both resolve the
                // same GetHeaderInfoAsync declaration with a single CancellationToken parameter.
                var arguments = new object[] { @ct };
                // The token named ct is the only argument, so the Type array holds just
                // typeof(CancellationToken).
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Account.HeaderInfoModel>)requestBuilder.BuildRestResultFuncForMethod("GetHeaderInfoAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.Account.HeaderInfoModel> global::Galralio.Core.Services.Http.Api.IMyAccountApi.GetHeaderInfoAsync(System.Threading.CancellationToken ct) {
                // The explicit implementation is what an IMyAccountApi reference dispatches to.
                // Its body repeats the public method, so the two paths build identical requests.
                var arguments = new object[] { @ct };
                // The name and Type array here must stay identical to those in the public method,
                // or the two call paths would resolve different declarations.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Account.HeaderInfoModel>)requestBuilder.BuildRestResultFuncForMethod("GetHeaderInfoAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiINotificationsApi : Galralio.Core.Services.Http.Api.INotificationsApi
        {
            /// <summary>
            /// Shared by all twenty methods of this class, public and explicit alike.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public HttpClient Client { get; }

            /// <inheritdoc />
            public GalralioCoreServicesHttpApiINotificationsApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // The HttpClient passed in becomes Client, used by every notifications request of
                // this instance.
                Client = client;
                // Both constructor arguments are stored as given; nothing here checks them for
                // null.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.NotificationSettingsModel> GetNotificationSettingsAsync(System.Threading.CancellationToken ct) {
                // The public members of this class mirror the explicit INotificationsApi members
                // further down. Which one runs depends only on whether the caller holds the class
                // type or the interface.
                var arguments = new object[] { @ct };
                var invocationResult = ((Task<Galralio.Core.Models.NotificationSettingsModel>)requestBuilder.BuildRestResultFuncForMethod("GetNotificationSettingsAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.NotificationSettingsModel> UpdateNotificationSettingsAsync(Galralio.Core.Models.NotificationSettingsModel data, System.Threading.CancellationToken ct) {
                // The settings model is passed in first position and the resolved function returns
                // the updated model.
                var arguments = new object[] { @data, @ct };
                // The same NotificationSettingsModel type appears as both the parameter type in
                // the Type array and the result type in the cast.
                var invocationResult = ((Task<Galralio.Core.Models.NotificationSettingsModel>)requestBuilder.BuildRestResultFuncForMethod("UpdateNotificationSettingsAsync", new Type[] { typeof(Galralio.Core.Models.NotificationSettingsModel), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.Dto.Notifications.HubNotificationSettingDto[]> GetHubSettingsAsync(System.Threading.CancellationToken ct) {
                var arguments = new object[] { @ct };
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Notifications.HubNotificationSettingDto[]>)requestBuilder.BuildRestResultFuncForMethod("GetHubSettingsAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task HubSettingSaveAsync(Galralio.Core.Models.Dto.Notifications.PushSettingRequest data, System.Threading.CancellationToken ct) {
                // The PushSettingRequest and token go through unchanged; the task carries no
                // result.
                var arguments = new object[] { @data, @ct };
                var invocationResult = ((Task)requestBuilder.BuildRestResultFuncForMethod("HubSettingSaveAsync", new Type[] { typeof(Galralio.Core.Models.Dto.Notifications.PushSettingRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.Dto.Notifications.NotificationChannelDto[]> GetHubAsync(System.Threading.CancellationToken ct) {
                var arguments = new object[] { @ct };
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Notifications.NotificationChannelDto[]>)requestBuilder.BuildRestResultFuncForMethod("GetHubAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.Dto.Notifications.PushNoticeTotalDto> GetChannelAsync(Galralio.Core.Models.RestRequests.Notification.ChannelMessagesRequest data, System.Threading.CancellationToken ct) {
                // data, a ChannelMessagesRequest, and the token are passed in declaration order.
                var arguments = new object[] { @data, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Notifications.PushNoticeTotalDto>)requestBuilder.BuildRestResultFuncForMethod("GetChannelAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Notification.ChannelMessagesRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.RestResponses.BaseResponse> MakeMessageAsReadAsync(System.Guid[] pushIds, System.Threading.CancellationToken ct) {
                // MakeMessageAsReadAsync is declared twice, and the argument array looks the same
                // for both. Only the Type array on the next line tells the overloads apart.
                var arguments = new object[] { @pushIds, @ct };
                // typeof(System.Guid[]) selects the overload taking many push ids. For example,
                // two ids passed together stay one array argument, not two separate values.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("MakeMessageAsReadAsync", new Type[] { typeof(System.Guid[]), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.RestResponses.BaseResponse> MakeMessageAsReadAsync(System.Guid pushId, System.Threading.CancellationToken ct) {
                // The single Guid is boxed into the object array.
                var arguments = new object[] { @pushId, @ct };
                // typeof(System.Guid) rather than Guid[] makes the builder resolve the single-id
                // overload, even though the method name is the same.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("MakeMessageAsReadAsync", new Type[] { typeof(System.Guid), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.Dto.Notifications.HubLiteDto> GetHubBadgeAsync(System.Threading.CancellationToken ct) {
                // Token-only call whose result is a HubLiteDto.
                var arguments = new object[] { @ct };
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Notifications.HubLiteDto>)requestBuilder.BuildRestResultFuncForMethod("GetHubBadgeAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.RestResponses.BaseResponse> ReadPushesAsync(int channelId, System.Threading.CancellationToken ct) {
                // channelId is an int and is boxed when placed in the object array.
                var arguments = new object[] { @channelId, @ct };
                // typeof(int) must match the declared parameter type; the builder looks up by
                // type, not by the value passed.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("ReadPushesAsync", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.NotificationSettingsModel> global::Galralio.Core.Services.Http.Api.INotificationsApi.GetNotificationSettingsAsync(System.Threading.CancellationToken ct) {
                // The explicit INotificationsApi members from here on repeat the public members
                // above, one for one. The interface and class-typed call paths build the same
                // requests.
                var arguments = new object[] { @ct };
                // The name string and Type array repeat the public GetNotificationSettingsAsync
                // exactly, which keeps both paths on one declaration.
                var invocationResult = ((Task<Galralio.Core.Models.NotificationSettingsModel>)requestBuilder.BuildRestResultFuncForMethod("GetNotificationSettingsAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.NotificationSettingsModel> global::Galralio.Core.Services.Http.Api.INotificationsApi.UpdateNotificationSettingsAsync(Galralio.Core.Models.NotificationSettingsModel data, System.Threading.CancellationToken ct) {
                var arguments = new object[] { @data, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.NotificationSettingsModel>)requestBuilder.BuildRestResultFuncForMethod("UpdateNotificationSettingsAsync", new Type[] { typeof(Galralio.Core.Models.NotificationSettingsModel), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.Dto.Notifications.HubNotificationSettingDto[]> global::Galralio.Core.Services.Http.Api.INotificationsApi.GetHubSettingsAsync(System.Threading.CancellationToken ct) {
                var arguments = new object[] { @ct };
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Notifications.HubNotificationSettingDto[]>)requestBuilder.BuildRestResultFuncForMethod("GetHubSettingsAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task global::Galralio.Core.Services.Http.Api.INotificationsApi.HubSettingSaveAsync(Galralio.Core.Models.Dto.Notifications.PushSettingRequest data, System.Threading.CancellationToken ct) {
                var arguments = new object[] { @data, @ct };
                // Same lookup as the public HubSettingSaveAsync; the non-generic Task means
                // callers get no value.
                var invocationResult = ((Task)requestBuilder.BuildRestResultFuncForMethod("HubSettingSaveAsync", new Type[] { typeof(Galralio.Core.Models.Dto.Notifications.PushSettingRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.Dto.Notifications.NotificationChannelDto[]> global::Galralio.Core.Services.Http.Api.INotificationsApi.GetHubAsync(System.Threading.CancellationToken ct) {
                var arguments = new object[] { @ct };
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Notifications.NotificationChannelDto[]>)requestBuilder.BuildRestResultFuncForMethod("GetHubAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.Dto.Notifications.PushNoticeTotalDto> global::Galralio.Core.Services.Http.Api.INotificationsApi.GetChannelAsync(Galralio.Core.Models.RestRequests.Notification.ChannelMessagesRequest data, System.Threading.CancellationToken ct) {
                var arguments = new object[] { @data, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Notifications.PushNoticeTotalDto>)requestBuilder.BuildRestResultFuncForMethod("GetChannelAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Notification.ChannelMessagesRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.INotificationsApi.MakeMessageAsReadAsync(System.Guid[] pushIds, System.Threading.CancellationToken ct) {
                // This explicit overload must keep typeof(System.Guid[]) so interface calls with
                // an id array do not resolve the single-id declaration.
                var arguments = new object[] { @pushIds, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("MakeMessageAsReadAsync", new Type[] { typeof(System.Guid[]), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.INotificationsApi.MakeMessageAsReadAsync(System.Guid pushId, System.Threading.CancellationToken ct) {
                // Explicit single-id overload; the Guid is boxed exactly as in the public version.
                var arguments = new object[] { @pushId, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("MakeMessageAsReadAsync", new Type[] { typeof(System.Guid), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.Dto.Notifications.HubLiteDto> global::Galralio.Core.Services.Http.Api.INotificationsApi.GetHubBadgeAsync(System.Threading.CancellationToken ct) {
                var arguments = new object[] { @ct };
                var invocationResult = ((Task<Galralio.Core.Models.Dto.Notifications.HubLiteDto>)requestBuilder.BuildRestResultFuncForMethod("GetHubBadgeAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.INotificationsApi.ReadPushesAsync(int channelId, System.Threading.CancellationToken ct) {
                // The int channelId is boxed, and the Type array again carries typeof(int) to
                // match the declaration.
                var arguments = new object[] { @channelId, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("ReadPushesAsync", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class GalralioCoreServicesHttpApiIPaymentApi : Galralio.Core.Services.Http.Api.IPaymentApi
        {
            /// <summary>
            /// Used by every payment method, public and explicit, to obtain its request function.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public HttpClient Client { get; }

            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIPaymentApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // The HttpClient stored here serves all six payment operations of this instance.
                Client = client;
                // Both fields must be set before any method is called, since every method reads
                // them.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.RestResponses.Payment.PaymentData> GetPaymentByIdAsync(int paymentId, System.Threading.CancellationToken ct) {
                // The int paymentId is boxed into the argument array ahead of the token.
                var arguments = new object[] { @paymentId, @ct };
                // The result is cast to Task<PaymentData>, the type the interface declares for
                // this lookup.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Payment.PaymentData>)requestBuilder.BuildRestResultFuncForMethod("GetPaymentByIdAsync", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.RestResponses.Payment.MakeWebViewPaymentResponse> MakePaymentWebViewAsync(Galralio.Core.Models.RestRequests.Payment.MakePaymentWebViewRequest paymentId, System.Threading.CancellationToken ct) {
                // The parameter named paymentId holds a MakePaymentWebViewRequest object here, not
                // a number. Its declared type in the Type array below is what the lookup uses.
                var arguments = new object[] { @paymentId, @ct };
                // typeof(MakePaymentWebViewRequest) and the method name together select the
                // web-view declaration.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Payment.MakeWebViewPaymentResponse>)requestBuilder.BuildRestResultFuncForMethod("MakePaymentWebViewAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Payment.MakePaymentWebViewRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.RestResponses.Payment.MakeBankCardPaymentResponse> MakePaymentBankCardAsync(Galralio.Core.Models.RestRequests.Payment.MakePaymentBankCardRequest paymentId, System.Threading.CancellationToken ct) {
                // As with the web-view method, paymentId carries a request object, here a
                // MakePaymentBankCardRequest.
                var arguments = new object[] { @paymentId, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Payment.MakeBankCardPaymentResponse>)requestBuilder.BuildRestResultFuncForMethod("MakePaymentBankCardAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Payment.MakePaymentBankCardRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<Galralio.Core.Models.RestResponses.Payment.GetPaymentInfoResponse> GetPaymentInfoAsync(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest paymentId, System.Threading.CancellationToken ct) {
                // No explicit IPaymentApi member exists for GetPaymentInfoAsync, so calls through
                // the interface bind to this public method.
                var arguments = new object[] { @paymentId, @ct };
                // The request object is described by typeof(GetPaymentInfoRequest) in the lookup.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Payment.GetPaymentInfoResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPaymentInfoAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task<System.Collections.Generic.List<Galralio.Core.Models.RestResponses.Payment.SavedPaymentCardData>> GetBankCardsAsync(System.Threading.CancellationToken ct) {
                // Like GetPaymentInfoAsync, this public method also serves interface calls,
                // because no explicit implementation is declared for it.
                var arguments = new object[] { @ct };
                // The cast must name List<SavedPaymentCardData> exactly; an array or another
                // collection type would fail the cast.
                var invocationResult = ((Task<System.Collections.Generic.List<Galralio.Core.Models.RestResponses.Payment.SavedPaymentCardData>>)requestBuilder.BuildRestResultFuncForMethod("GetBankCardsAsync", new Type[] { typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            public Task RemoveBankCardsAsync(int[] bankCardIds, System.Threading.CancellationToken ct) {
                // bankCardIds is stored as one array argument. typeof(int[]) describes the array
                // as a whole, not its elements.
                var arguments = new object[] { @bankCardIds, @ct };
                // This public method handles interface calls too, since the class has no explicit
                // RemoveBankCardsAsync.
                var invocationResult = ((Task)requestBuilder.BuildRestResultFuncForMethod("RemoveBankCardsAsync", new Type[] { typeof(int[]), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.Payment.PaymentData> global::Galralio.Core.Services.Http.Api.IPaymentApi.GetPaymentByIdAsync(int paymentId, System.Threading.CancellationToken ct) {
                // One of three explicit IPaymentApi members; an interface call to
                // GetPaymentByIdAsync runs this body instead of the public one.
                var arguments = new object[] { @paymentId, @ct };
                // The lookup repeats the public method's name and types, so both paths resolve the
                // same declaration.
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Payment.PaymentData>)requestBuilder.BuildRestResultFuncForMethod("GetPaymentByIdAsync", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.Payment.MakeWebViewPaymentResponse> global::Galralio.Core.Services.Http.Api.IPaymentApi.MakePaymentWebViewAsync(Galralio.Core.Models.RestRequests.Payment.MakePaymentWebViewRequest paymentId, System.Threading.CancellationToken ct) {
                // The explicit web-view member mirrors the public one: request object first, then
                // the token.
                var arguments = new object[] { @paymentId, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Payment.MakeWebViewPaymentResponse>)requestBuilder.BuildRestResultFuncForMethod("MakePaymentWebViewAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Payment.MakePaymentWebViewRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }

            /// <inheritdoc />
            Task<Galralio.Core.Models.RestResponses.Payment.MakeBankCardPaymentResponse> global::Galralio.Core.Services.Http.Api.IPaymentApi.MakePaymentBankCardAsync(Galralio.Core.Models.RestRequests.Payment.MakePaymentBankCardRequest paymentId, System.Threading.CancellationToken ct) {
                // The explicit bank-card member also mirrors its public counterpart and builds the
                // same argument array.
                var arguments = new object[] { @paymentId, @ct };
                var invocationResult = ((Task<Galralio.Core.Models.RestResponses.Payment.MakeBankCardPaymentResponse>)requestBuilder.BuildRestResultFuncForMethod("MakePaymentBankCardAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.Payment.MakePaymentBankCardRequest), typeof(System.Threading.CancellationToken) } )(Client, arguments));
                return invocationResult;
            }
        }
    }
}
