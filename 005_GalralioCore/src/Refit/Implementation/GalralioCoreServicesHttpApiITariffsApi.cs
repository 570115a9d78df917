/*
 * Implements the tariffs interface as a Refit client. Each method packs its arguments into an
 * object array. It hands them, with the stored HTTP client, to a function the request builder
 * resolves by method name and parameter types. The returned object is cast to the method's task
 * type, so the builder's result must be a task of exactly that type. Each of the four calls
 * appears twice, as a public method and as an explicit interface implementation with the same
 * body. Calls through ITariffsApi reach the explicit ones, and calls through the class type reach
 * the public ones.
 */
#pragma warning disable
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Text.Json;
using System.Threading;
using System.Runtime.CompilerServices;
using Refit;
namespace Refit.Implementation
{
    using global::Galralio.Core.Services.Http.Api;
    using global::Galralio.Core.Models.RestResponses.Tariffs;
    using global::Galralio.Core.Models.RestRequests;
    using global::Galralio.Core.Models.RestResponses;

    internal static partial class GeneratedGalralio_Core
    {
        /// <summary>
        /// Marked to be skipped by code coverage, debugger stepping and editor listings; the class
        /// only forwards calls and holds no other logic.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiITariffsApi 
            : ITariffsApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Builds the per-method request functions; set once in the constructor and shared by
            /// every call.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Both dependencies are stored as given, without checks.
            /// </summary>
            public GalralioCoreServicesHttpApiITariffsApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Passing only the CancellationToken type lets the builder pick the overload whose
            /// sole parameter is the token, which is also the single argument.
            /// </summary>
            public Task<CallbackCallResponse?> GetCallbackCallFormStatusAsync(CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return  (Task<CallbackCallResponse?>) requestBuilder.BuildRestResultFuncForMethod("GetCallbackCallFormStatusAsync", new Type[] { typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }

            /// <summary>
            /// The array order, request body first and token second, must line up with the type
            /// array so the builder binds each value to the right parameter.
            /// </summary>
            public Task<BaseResponse?> SendCallbackCallApplicationAsync(CallbackCallRequest data, CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return  (Task<BaseResponse?>) requestBuilder.BuildRestResultFuncForMethod("SendCallbackCallApplicationAsync", new Type[] { typeof(Galralio.Core.Models.RestResponses.Tariffs.CallbackCallRequest), typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }

            /// <summary>
            /// Same shape as the status call: only the token is passed, so the request carries no
            /// caller data.
            /// </summary>
            public Task<TariffDescriptionResponse?> GetFreeTariffDescriptionAsync(CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return  (Task<TariffDescriptionResponse?>) requestBuilder.BuildRestResultFuncForMethod("GetFreeTariffDescriptionAsync", new Type[] { typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }

            /// <summary>
            /// The UpSaleRequest type named here comes from the RestRequests namespace, unlike
            /// CallbackCallRequest, which is resolved from the tariffs responses namespace.
            /// </summary>
            public Task<UpSaleDataResponse?> GetUpsaleInfoAsync(UpSaleRequest data, CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return  (Task<UpSaleDataResponse?>) requestBuilder.BuildRestResultFuncForMethod("GetUpsaleInfoAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.UpSaleRequest), typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }


            /// <summary>
            /// Explicit implementation used for calls made through ITariffsApi; it repeats the
            /// public method's resolution rather than calling it.
            /// </summary>
            Task<CallbackCallResponse?> global::Galralio.Core.Services.Http.Api.ITariffsApi.GetCallbackCallFormStatusAsync(CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return  (Task<CallbackCallResponse?>) requestBuilder.BuildRestResultFuncForMethod("GetCallbackCallFormStatusAsync", new Type[] { typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }

            Task<BaseResponse?> global::Galralio.Core.Services.Http.Api.ITariffsApi.SendCallbackCallApplicationAsync(CallbackCallRequest data, CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return  (Task<BaseResponse?>) requestBuilder.BuildRestResultFuncForMethod("SendCallbackCallApplicationAsync", new Type[] { typeof(Galralio.Core.Models.RestResponses.Tariffs.CallbackCallRequest), typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }

            Task<TariffDescriptionResponse?> global::Galralio.Core.Services.Http.Api.ITariffsApi.GetFreeTariffDescriptionAsync(CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return  (Task<TariffDescriptionResponse?>) requestBuilder.BuildRestResultFuncForMethod("GetFreeTariffDescriptionAsync", new Type[] { typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }

            Task<UpSaleDataResponse?> global::Galralio.Core.Services.Http.Api.ITariffsApi.GetUpsaleInfoAsync(UpSaleRequest data, CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return  (Task<UpSaleDataResponse?>) requestBuilder.BuildRestResultFuncForMethod("GetUpsaleInfoAsync", new Type[] { typeof(Galralio.Core.Models.RestRequests.UpSaleRequest), typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }

        }
    }
}
#pragma warning restore
