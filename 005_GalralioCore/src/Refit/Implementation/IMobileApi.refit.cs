/*
 * Implements IMobileApi by sending every call through a Refit request builder and one HttpClient.
 * Both are given to the constructor and kept for the object's lifetime. Each method places its
 * arguments in an object array in parameter order, gets from requestBuilder the function for the
 * interface method with the same name and parameter types, invokes it with Client and the array,
 * and casts the result to its declared task type. Methods that return a plain Task yield no value;
 * the others yield the model, string or bool their signature names. Thirteen calls exist both as
 * public and as explicit IMobileApi members, and interface calls to those thirteen reach the
 * explicit ones.
 */
#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    [global::System.Reflection.Obfuscation(Exclude=true)]
    internal static partial class GeneratedGalralio_Core
    {
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private partial class GalralioCoreServicesHttpApiIMobileApi : global::Galralio.Core.Services.Http.Api.IMobileApi
        {
            /// <summary>
            /// The builder is assigned once in the constructor and, being readonly, never replaced.
            /// Every method asks it for a request function, so if it were null the first call on
            /// any method would throw NullReferenceException.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;
            /// <summary>
            /// Client is get-only and set only in the constructor. All calls on one instance
            /// therefore go through the same HttpClient and share its base address, default headers
            /// and handlers.
            /// </summary>
            public System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Neither argument is checked. A null client or builder is stored as given and only
            /// shows up when a method is called.
            /// </summary>
            public GalralioCoreServicesHttpApiIMobileApi(System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
    
            /// <summary>
            /// The RegisterTokenRequest travels as a single array slot. The returned non-generic
            /// Task exposes no response content, only whether the call completed or failed.
            /// </summary>
            public global::System.Threading.Tasks.Task RegisterTokenAsync(global::Galralio.Core.Models.RestRequests.Notification.RegisterTokenRequest data, global::System.Threading.CancellationToken ct)
            {
                // The CancellationToken sits in the last slot like any other argument. Refit
                // recognises a CancellationToken parameter by its type and uses it to cancel the
                // request instead of sending it as data.
                var arguments = new object[] { data, ct };
                // The string must match the interface method's name exactly. A misspelling, or a
                // rename of the interface method without a rename here, leaves the builder with no
                // method to match.
                var func = requestBuilder.BuildRestResultFuncForMethod("RegisterTokenAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Notification.RegisterTokenRequest), typeof(global::System.Threading.CancellationToken) });
                // The interface method returns a plain Task, so the function's result is cast to
                // Task and callers can only await completion.
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            public global::System.Threading.Tasks.Task UnregisterTokenAsync(global::Galralio.Core.Models.RestRequests.Notification.UnregisterTokenRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("UnregisterTokenAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Notification.UnregisterTokenRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// The bool is boxed into the array and passed as given. How true or false appears in
            /// the request is set by the interface method's attributes.
            /// </summary>
            public global::System.Threading.Tasks.Task SetSearchPushEnabled(bool value, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { value, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetSearchPushEnabled", new global::System.Type[] { typeof(bool), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// This has the same (bool, CancellationToken) layout as SetSearchPushEnabled. Only the
            /// method name decides which request is sent.
            /// </summary>
            public global::System.Threading.Tasks.Task SetDevicePushEnabled(bool value, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { value, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetDevicePushEnabled", new global::System.Type[] { typeof(bool), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// The ReceiptPaymentDto is the only data slot. The result is the non-generic
            /// BaseResponse built from the reply, so the caller gets a response object rather than
            /// just completion.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> ApplePay(global::Galralio.Core.Models.RestResponses.Tariffs.ReceiptPaymentDto postDto, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { postDto, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("ApplePay", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestResponses.Tariffs.ReceiptPaymentDto), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }
    
            /// <summary>
            /// Ping sends only the cancellation token, so the request carries no caller data. The
            /// returned Task completes or faults together with the request.
            /// </summary>
            public global::System.Threading.Tasks.Task Ping(global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("Ping", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// platform is the only data argument. A null platform still takes its slot, so the
            /// array keeps two entries in the same order as the two-entry type list.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Mobile.MobileConstantsDto> GetConstants(string platform, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { platform, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetConstants", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Mobile.MobileConstantsDto>)func(Client, arguments);
            }
    
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Mobile.FlagsDto> GetFlags(global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetFlags", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Mobile.FlagsDto>)func(Client, arguments);
            }
    
            /// <summary>
            /// The three slots are token, utcHoursOffset and cancellationToken, in that order. The
            /// int offset is boxed as given: 3 travels as 3 and a negative offset such as -5 is
            /// passed unchanged.
            /// </summary>
            public global::System.Threading.Tasks.Task<string> CheckDemoAccess(string token, int utcHoursOffset, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { token, utcHoursOffset, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("CheckDemoAccess", new global::System.Type[] { typeof(string), typeof(int), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<string>)func(Client, arguments);
            }
    
            /// <summary>
            /// This is the third (bool, CancellationToken) call, alongside the two push switches.
            /// Only the name "SetDeviceLocationEnabled" selects its request.
            /// </summary>
            public global::System.Threading.Tasks.Task SetDeviceLocationEnabled(bool value, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { value, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetDeviceLocationEnabled", new global::System.Type[] { typeof(bool), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// The LocationRequest goes out as one slot. The LocationResponse comes back from the
            /// function's deserialization of the reply.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.LocationResponse> DetectLocation(global::Galralio.Core.Models.RestRequests.LocationRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("DetectLocation", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.LocationRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.LocationResponse>)func(Client, arguments);
            }
    
            /// <summary>
            /// DemoAccess has the same parameter layout as CheckDemoAccess (string, int, token) and
            /// also returns Task&lt;string&gt;. Only the name used for the lookup separates them,
            /// so swapping the two names would send one request in place of the other.
            /// </summary>
            public global::System.Threading.Tasks.Task<string> DemoAccess(string data, int utcHoursOffset, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { data, utcHoursOffset, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("DemoAccess", new global::System.Type[] { typeof(string), typeof(int), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<string>)func(Client, arguments);
            }
    
            /// <summary>
            /// The whole OnboardingStepAnswers array is one slot, so an empty array or null is
            /// still passed as a single argument. The type list names the array type, not its
            /// elements.
            /// </summary>
            public global::System.Threading.Tasks.Task SendOnboardingAnswersAsync(global::Galralio.Core.Models.RestRequests.Onboarding.OnboardingStepAnswers[] data, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { data, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("SendOnboardingAnswersAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Onboarding.OnboardingStepAnswers[]), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// The WheelFortuneType enum value is boxed into the array and keeps its enum type,
            /// which is the type named at this position in the type list.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Games.WheelOfFortuneResponse> SpinTheWheelOfFortune(global::Galralio.Core.Enums.WheelFortuneType type, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { type, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("SpinTheWheelOfFortune", new global::System.Type[] { typeof(global::Galralio.Core.Enums.WheelFortuneType), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Games.WheelOfFortuneResponse>)func(Client, arguments);
            }
    
            /// <summary>
            /// This takes the same enum and returns the same WheelOfFortuneResponse as
            /// SpinTheWheelOfFortune. Only the method name separates the two requests.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Games.WheelOfFortuneResponse> InitWheelOfFortune(global::Galralio.Core.Enums.WheelFortuneType type, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { type, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("InitWheelOfFortune", new global::System.Type[] { typeof(global::Galralio.Core.Enums.WheelFortuneType), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Games.WheelOfFortuneResponse>)func(Client, arguments);
            }
    
            /// <summary>
            /// Only a cancellation token is passed. The caller receives whatever
            /// DictionaryItemModelDto array the function reads from the reply.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.DictionaryItemModelDto[]> GetDynamicTextsAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetDynamicTextsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.DictionaryItemModelDto[]>)func(Client, arguments);
            }
    
            /// <summary>
            /// Here the CancellationToken is the second parameter and the string token the third.
            /// Both the array and the type list follow that declared order (request,
            /// cancellationToken, token); putting token second in only one of them would make the
            /// slots disagree with the types the function expects.
            /// </summary>
            public global::System.Threading.Tasks.Task Installation(global::Galralio.Core.Models.RestRequests.Mobile.InstallationRequest request, global::System.Threading.CancellationToken cancellationToken, string token)
            {
                var arguments = new object[] { request, cancellationToken, token };
                var func = requestBuilder.BuildRestResultFuncForMethod("Installation", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Mobile.InstallationRequest), typeof(global::System.Threading.CancellationToken), typeof(string) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// With no data arguments, the PopupsResponse array comes entirely from the reply.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Popups.PopupsResponse[]> GetPopups(global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetPopups", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Popups.PopupsResponse[]>)func(Client, arguments);
            }
    
            /// <summary>
            /// Task&lt;bool&gt; means the reply is read as a single boolean value rather than a
            /// model.
            /// </summary>
            public global::System.Threading.Tasks.Task<bool> SendStoreFeedbackStub(global::Galralio.Core.Models.Dto.Mobile.StoreFeedbackStubDto data, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { data, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("SendStoreFeedbackStub", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Mobile.StoreFeedbackStubDto), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<bool>)func(Client, arguments);
            }
    
            /// <summary>
            /// data is declared as the IClickstreamDictionary interface. The type list must name
            /// that interface, not the runtime class of the passed object, because the lookup
            /// matches declared parameter types.
            /// </summary>
            public global::System.Threading.Tasks.Task Event(global::Dorvira.Clickstream.Client.IClickstreamDictionary data, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { data, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("Event", new global::System.Type[] { typeof(global::Dorvira.Clickstream.Client.IClickstreamDictionary), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// This only fetches GetFirebaseSettingsDto from the reply. Nothing in this method
            /// applies or stores the settings.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Mobile.GetFirebaseSettingsDto> GetFirebaseSettingsAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetFirebaseSettingsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Mobile.GetFirebaseSettingsDto>)func(Client, arguments);
            }
    
            /// <summary>
            /// The TooltipOnboardingRequest is sent as one slot. The plain Task return tells the
            /// caller only that the call finished.
            /// </summary>
            public global::System.Threading.Tasks.Task CompleteTooltipOnboarding(global::Galralio.Core.Models.RestRequests.Mobile.TooltipOnboardingRequest data, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { data, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("CompleteTooltipOnboarding", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Mobile.TooltipOnboardingRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
    
            /// <summary>
            /// badges is put into the array as the IEnumerable it was given and is not enumerated
            /// here. The type list names IEnumerable&lt;AppBadges&gt; to match the interface
            /// parameter.
            /// </summary>
            public global::System.Threading.Tasks.Task ClearBadges(global::System.Collections.Generic.IEnumerable<global::Galralio.Core.Enums.AppBadges> badges, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { badges, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("ClearBadges", new global::System.Type[] { typeof(global::System.Collections.Generic.IEnumerable<global::Galralio.Core.Enums.AppBadges>), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <summary>
            /// This is an explicit IMobileApi member. Calls through an IMobileApi reference land
            /// here rather than on the public RegisterTokenAsync, because C# maps an interface
            /// method to its explicit implementation first. Both forms build the function from the
            /// same name and types.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IMobileApi.RegisterTokenAsync(global::Galralio.Core.Models.RestRequests.Notification.RegisterTokenRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("RegisterTokenAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Notification.RegisterTokenRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <summary>
            /// This mirrors the public UnregisterTokenAsync slot for slot. Interface calls reach
            /// this copy.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IMobileApi.UnregisterTokenAsync(global::Galralio.Core.Models.RestRequests.Notification.UnregisterTokenRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("UnregisterTokenAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Notification.UnregisterTokenRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <summary>
            /// This uses the same lookup as the public SetSearchPushEnabled. Only the way the
            /// caller reaches it differs.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IMobileApi.SetSearchPushEnabled(bool value, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { value, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetSearchPushEnabled", new global::System.Type[] { typeof(bool), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IMobileApi.SetDevicePushEnabled(bool value, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { value, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetDevicePushEnabled", new global::System.Type[] { typeof(bool), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            /// <summary>
            /// The cast target must stay Task&lt;BaseResponse&gt; to match the interface method, as
            /// in the public ApplePay.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IMobileApi.ApplePay(global::Galralio.Core.Models.RestResponses.Tariffs.ReceiptPaymentDto postDto, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { postDto, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("ApplePay", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestResponses.Tariffs.ReceiptPaymentDto), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)func(Client, arguments);
            }

            /// <summary>
            /// Interface calls to Ping reach this member. The public Ping is used only when called
            /// on the concrete class.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IMobileApi.Ping(global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("Ping", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Mobile.MobileConstantsDto> global::Galralio.Core.Services.Http.Api.IMobileApi.GetConstants(string platform, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { platform, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetConstants", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Mobile.MobileConstantsDto>)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Mobile.FlagsDto> global::Galralio.Core.Services.Http.Api.IMobileApi.GetFlags(global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetFlags", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Mobile.FlagsDto>)func(Client, arguments);
            }

            /// <summary>
            /// This keeps the token, utcHoursOffset, cancellationToken order of the public
            /// CheckDemoAccess, so both forms send the same request.
            /// </summary>
            global::System.Threading.Tasks.Task<string> global::Galralio.Core.Services.Http.Api.IMobileApi.CheckDemoAccess(string token, int utcHoursOffset, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { token, utcHoursOffset, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("CheckDemoAccess", new global::System.Type[] { typeof(string), typeof(int), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<string>)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IMobileApi.SetDeviceLocationEnabled(bool value, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { value, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("SetDeviceLocationEnabled", new global::System.Type[] { typeof(bool), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.LocationResponse> global::Galralio.Core.Services.Http.Api.IMobileApi.DetectLocation(global::Galralio.Core.Models.RestRequests.LocationRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("DetectLocation", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.LocationRequest), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.LocationResponse>)func(Client, arguments);
            }

            /// <summary>
            /// This repeats the public DemoAccess layout. It must stay in step with the interface
            /// signature so the string/int/token lookup finds its method.
            /// </summary>
            global::System.Threading.Tasks.Task<string> global::Galralio.Core.Services.Http.Api.IMobileApi.DemoAccess(string data, int utcHoursOffset, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { data, utcHoursOffset, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("DemoAccess", new global::System.Type[] { typeof(string), typeof(int), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<string>)func(Client, arguments);
            }

            /// <summary>
            /// This is the last explicit member. Methods from SpinTheWheelOfFortune through
            /// ClearBadges exist only in public form, and those public members also answer
            /// interface calls for them.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IMobileApi.SendOnboardingAnswersAsync(global::Galralio.Core.Models.RestRequests.Onboarding.OnboardingStepAnswers[] data, global::System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { data, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("SendOnboardingAnswersAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Onboarding.OnboardingStepAnswers[]), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
