/*
 * Implements the market calls of IMarketApi by passing each one to a Refit request builder. Every
 * method puts its parameters into an object array in declared order. It then asks requestBuilder
 * for the request function that matches the method name and parameter types, runs that function
 * with Client and the array, and casts the returned object to the method's task type. URLs, verbs,
 * parameter mapping and deserialization all come from the function the builder returns, not from
 * this code. The two statistics calls appear twice, as public members and as explicit interface
 * members, and each pair builds its function from the same name and types.
 */
#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    [global::System.Reflection.Obfuscation(Exclude=true)]
    internal static partial class GeneratedGalralio_Core
    {
        /// <inheritdoc />
        private partial class GalralioCoreServicesHttpApiIMarketApi : global::Galralio.Core.Services.Http.Api.IMarketApi
        {
            /// <summary>
            /// This is the public form of the advert statistics call, reachable on the concrete
            /// class. The explicit IMarketApi member further down looks up the same name and types,
            /// so a call through the interface and a call through the class send the same request.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Market.AdvertStatisticItem> GetAdvertStatisticsByRegionsAsync(int advertId, global::System.Threading.CancellationToken ct)
            {
                // advertId is boxed into slot 0 and ct goes into slot 1. The slots must follow the
                // same order as the type list on the next line, because the builder's function
                // pairs each array slot with the parameter at that position.
                var arguments = new object[] { advertId, ct };
                // The name together with the Type array selects the IMarketApi method whose
                // attributes describe the request. If the name or any type differs from the
                // interface signature, no function can be built for this call.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetAdvertStatisticsByRegionsAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) });
                // The function returns object. The cast succeeds only because the function was
                // built for a method declared as Task<AdvertStatisticItem>. Changing this cast
                // target without changing the interface method would make it throw
                // InvalidCastException.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Market.AdvertStatisticItem>)func(Client, arguments);
            }

            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Market.AdvertStatisticItem> GetStatisticsByRegionsAsync(global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters parameters, global::System.Threading.CancellationToken ct)
            {
                // The whole GetMarketRequestParameters object occupies one slot. How its
                // properties reach the request is decided by the interface method's attributes,
                // not here.
                var arguments = new object[] { parameters, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetStatisticsByRegionsAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Market.AdvertStatisticItem>)func(Client, arguments);
            }

            /// <summary>
            /// Explicit interface members like this one can be called only through an IMarketApi
            /// reference. Their cast target must equal the interface's return type, here
            /// Task&lt;BaseResponse&lt;MarketCommonModel&gt;&gt;.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Market.MarketCommonModel>> global::Galralio.Core.Services.Http.Api.IMarketApi.GetMarketAsync(global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters parameters, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { parameters, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetMarketAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Market.MarketCommonModel>>)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Market.MarketCommonModel>> global::Galralio.Core.Services.Http.Api.IMarketApi.GetDemoMarketAsync(global::System.Threading.CancellationToken ct)
            {
                // GetDemoMarketAsync takes no filter, unlike GetMarketAsync, but it returns the
                // same BaseResponse<MarketCommonModel> type, so both results can go through the
                // same handling code.
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetDemoMarketAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Market.MarketCommonModel>>)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task<string> global::Galralio.Core.Services.Http.Api.IMarketApi.ShareMarketAsync(global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters parameters, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { parameters, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("ShareMarketAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters), typeof(global::System.Threading.CancellationToken) });
                // Task<string> hands the caller the response content as a string instead of
                // deserializing it into a model.
                return (global::System.Threading.Tasks.Task<string>)func(Client, arguments);
            }

            /// <summary>
            /// The return type is the same GetMarketRequestParameters type that GetMarketAsync,
            /// ShareMarketAsync and GetStatisticsByRegionsAsync take, so a filter read here can be
            /// passed straight back to them.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters> global::Galralio.Core.Services.Http.Api.IMarketApi.GetCurrentFilterAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetCurrentFilterAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters>)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.CarModel[]>> global::Galralio.Core.Services.Http.Api.IMarketApi.CheckUrlAsync(string url, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { url, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("CheckUrlAsync", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.CarModel[]>>)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Market.MarketHistoryModel[]>> global::Galralio.Core.Services.Http.Api.IMarketApi.GetMarketHistoryAsync(int take, int skip, global::System.Threading.CancellationToken ct)
            {
                // take comes before skip in both the array and the type list, matching the
                // interface signature. Both are int, so swapping only the array would not fail the
                // lookup: take 20, skip 40 would then be sent as take 40, skip 20.
                var arguments = new object[] { take, skip, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetMarketHistoryAsync", new global::System.Type[] { typeof(int), typeof(int), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Market.MarketHistoryModel[]>>)func(Client, arguments);
            }

            /// <summary>
            /// This uses the same name and type list as the public
            /// GetAdvertStatisticsByRegionsAsync above, so both members get a function for the same
            /// interface method.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Market.AdvertStatisticItem> global::Galralio.Core.Services.Http.Api.IMarketApi.GetAdvertStatisticsByRegionsAsync(int advertId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { advertId, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetAdvertStatisticsByRegionsAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Market.AdvertStatisticItem>)func(Client, arguments);
            }

            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Market.AdvertStatisticItem> global::Galralio.Core.Services.Http.Api.IMarketApi.GetStatisticsByRegionsAsync(global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters parameters, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { parameters, ct };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetStatisticsByRegionsAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Market.GetMarketRequestParameters), typeof(global::System.Threading.CancellationToken) });
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Market.AdvertStatisticItem>)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
