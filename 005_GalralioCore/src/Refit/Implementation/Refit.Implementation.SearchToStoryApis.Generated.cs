/*
 * Implements four HTTP API interfaces (search, services, settings and story) by turning each
 * interface call into a Refit request. Every method packs its parameters into an object array in
 * declaration order. It then asks the Refit request builder for a delegate keyed by the method
 * name and its exact parameter type list, invokes that delegate with the class's HttpClient and
 * the array, and casts the returned object to the interface's Task type. The services, settings
 * and story classes keep only the builder and client given to their constructors, so their methods
 * can be called in any order. Several operations have both a public member and an explicit
 * interface member that build the same request.
 */
namespace Refit.Implementation
{
    internal static partial class GeneratedGalralio_Core
    {
        partial class GalralioCoreServicesHttpApiISearchApi : global::Galralio.Core.Services.Http.Api.ISearchApi
        {
            /// <summary>
            /// Public twin of the explicit ISearchApi.GetSellerChatDeeplink further down. C# routes
            /// calls made through an ISearchApi reference to the explicit member. Calls made on
            /// this class type land here. Both pass the same name, types and arguments to the
            /// builder, so either path yields the same request.
            /// </summary>
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Advert.SellerChatDeeplinkResponse> GetSellerChatDeeplink(long id, global::System.Threading.CancellationToken ct)
            {
                // The element order must line up with the Type array passed to the builder: id
                // first, the token second. The long id is boxed into the object array. The
                // CancellationToken travels in the same array, and Refit uses it to cancel the
                // HTTP call rather than sending it as data.
                var arguments = new object[] { id, ct };
                // BuildRestResultFuncForMethod returns a delegate typed as taking an HttpClient
                // and an object array and returning object. It is cast to that Func so it can be
                // invoked at once with Client and the arguments. The object it returns is cast to
                // the interface's Task type, so a mismatch between the method name, the Type list
                // and the interface declaration surfaces as an exception here. The builder is
                // asked again on every call.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Advert.SellerChatDeeplinkResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetSellerChatDeeplink", new global::System.Type[] { typeof(long), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// The request object is named review but has type ViewFeedRequest. The parameter name
            /// only matters for the array. The builder sees the value through its position and the
            /// Type list, not through this local name.
            /// </summary>
            public global::System.Threading.Tasks.Task SetViewFeed(global::Galralio.Core.Models.RestRequests.Search.ViewFeedRequest review, global::System.Threading.CancellationToken ct)
            {
                // Two elements, matching the two entries in the Type array below: the
                // ViewFeedRequest instance and the token. A null request is stored as a null
                // element; this method does not reject it.
                var arguments = new object[] { review, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SetViewFeed", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Search.ViewFeedRequest), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Explicit ISearchApi implementation. It can only be reached through an ISearchApi
            /// reference, not through a variable of this class type. The six parameters map
            /// one-to-one onto the six-element argument array and the six-entry Type list.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Search.SearchCarsResponse> global::Galralio.Core.Services.Http.Api.ISearchApi.GetCarsAsync(int take, global::System.Nullable<int> skip, global::System.Nullable<global::Galralio.Core.Enums.SearchSortType> sort, global::System.Nullable<global::Galralio.Core.Enums.SearchPeriodType> period, global::System.Nullable<bool> isAuctionEnable, global::System.Threading.CancellationToken ct)
            {
                // Boxing a Nullable with no value yields a null element, while a set value is
                // boxed as the plain underlying type. For example, take = 20, skip = null and sort
                // = null give { 20, null, null, period, isAuctionEnable, ct }. That lets the
                // request builder tell absent filters from present ones.
                var arguments = new object[] { take, skip, sort, period, isAuctionEnable, ct };
                // The Type list names the Nullable wrappers, such as Nullable<int> and
                // Nullable<SearchSortType>, not the plain types. This is how the builder picks the
                // matching interface overload. Changing a parameter in ISearchApi means changing
                // both the array above and this list in the same order.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Search.SearchCarsResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetCarsAsync", new global::System.Type[] { typeof(int), typeof(global::System.Nullable<int>), typeof(global::System.Nullable<global::Galralio.Core.Enums.SearchSortType>), typeof(global::System.Nullable<global::Galralio.Core.Enums.SearchPeriodType>), typeof(global::System.Nullable<bool>), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Takes an int id, unlike most other single-advert lookups in this class, which take a
            /// long. The Type list therefore says typeof(int), and passing typeof(long) here would
            /// no longer match this interface method.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel> global::Galralio.Core.Services.Http.Api.ISearchApi.GetCarAsync(int id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetCarAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// minId is optional. A null value becomes a null element in the argument array, while
            /// a set value such as 500 is boxed as the int 500.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel[]> global::Galralio.Core.Services.Http.Api.ISearchApi.GetDemoCarsAsync(global::System.Nullable<int> minId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { minId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetDemoCarsAsync", new global::System.Type[] { typeof(global::System.Nullable<int>), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// The result type nests generics: a BaseResponse wrapping a FilterCommonInfoModel. The
            /// cast on the return line must name exactly the same constructed type the interface
            /// declares, or the cast of the builder's result fails at run time.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.FilterModels.FilterCommonInfoModel>> global::Galralio.Core.Services.Http.Api.ISearchApi.SaveFilterAsync(global::Galralio.Core.Models.Dto.Search.FilterModelDto data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.FilterModels.FilterCommonInfoModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SaveFilterAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Search.FilterModelDto), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Same id-plus-token shape as the image and detail lookups below. The request is told
            /// apart from them only by the method name string passed to the builder, so that string
            /// must stay equal to the interface member's name.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel[]> global::Galralio.Core.Services.Http.Api.ISearchApi.GetDoublesAsync(long id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesAsync", new global::System.Type[] { typeof(long), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Returns an array of gallery images for the given advert id. The builder's result is
            /// cast to a Task of GalleryImageModel[].
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.GalleryImageModel[]> global::Galralio.Core.Services.Http.Api.ISearchApi.GetAdvertImages(long id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.GalleryImageModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetAdvertImages", new global::System.Type[] { typeof(long), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Same inputs as GetAdvertImages but a different result type,
            /// ExtendedAdvertImagesResponse. Only the name string and the return cast differ
            /// between the two bodies.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Search.ExtendedAdvertImagesResponse> global::Galralio.Core.Services.Http.Api.ISearchApi.GetExtendedAdvertImages(long id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Search.ExtendedAdvertImagesResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetExtendedAdvertImages", new global::System.Type[] { typeof(long), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// minId here is a plain int, so it is always present in the argument array. A value of
            /// 0 is boxed as 0, not as null. This differs from GetDemoCarsAsync, whose minId can be
            /// null.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Search.NewCarsResponse> global::Galralio.Core.Services.Http.Api.ISearchApi.GetNewCars(int minId, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { minId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Search.NewCarsResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetNewCars", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Returns a non-generic Task, so callers get completion or failure but no value. The
            /// body casts the builder's result to Task directly.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.ISearchApi.AddCarIgnore(global::Galralio.Core.Models.RestRequests.Search.AddCarIgnoreRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddCarIgnore", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Search.AddCarIgnoreRequest), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Takes the same AddCarIgnoreRequest type as AddCarIgnore. The two methods are told
            /// apart only by the name string handed to the builder, which selects the matching
            /// interface declaration.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.ISearchApi.ReestablishAdvert(global::Galralio.Core.Models.RestRequests.Search.AddCarIgnoreRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ReestablishAdvert", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Search.AddCarIgnoreRequest), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Request and response both use dedicated hidden-advert types. The request object goes
            /// into the array as-is, alongside the token.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Search.GetHiddenAdvertsResponse> global::Galralio.Core.Services.Http.Api.ISearchApi.GetHiddenAdvertsAsync(global::Galralio.Core.Models.RestRequests.Search.GetHiddenAdvertsRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Search.GetHiddenAdvertsResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetHiddenAdvertsAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Search.GetHiddenAdvertsRequest), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// The response is a BaseResponse wrapping a string. The return cast must use exactly
            /// BaseResponse&lt;string&gt; to match the interface.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> global::Galralio.Core.Services.Http.Api.ISearchApi.DeleteFilterAsync(global::Galralio.Core.Models.RestRequests.Search.DeleteFilterRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteFilterAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Search.DeleteFilterRequest), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Four parameters: a string number that may be null, two optional values and the
            /// token. All four appear in both the argument array and the Type list in that order.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel[]> global::Galralio.Core.Services.Http.Api.ISearchApi.GetPhoneAdvertsAsync(string number, global::System.Nullable<bool> isMobile, global::System.Nullable<int> advertId, global::System.Threading.CancellationToken ct)
            {
                // Example: number = "x", isMobile = null, advertId = 42 gives { "x", null, 42, ct
                // }. The unset Nullable<bool> becomes a null element and the set Nullable<int>
                // becomes a boxed int.
                var arguments = new object[] { number, isMobile, advertId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetPhoneAdvertsAsync", new global::System.Type[] { typeof(string), typeof(global::System.Nullable<bool>), typeof(global::System.Nullable<int>), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// The only ISearchApi method here with no request data. The argument array and the
            /// Type list each hold just the CancellationToken.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel[]> global::Galralio.Core.Services.Http.Api.ISearchApi.GetBlockedCarsAsync(global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.CarModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetBlockedCarsAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// The response payload type AdvertUserCallResponse lives in the RestRequests.Search
            /// namespace even though it is a response. The cast has to name it from there.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestRequests.Search.AdvertUserCallResponse>> global::Galralio.Core.Services.Http.Api.ISearchApi.AdvertUserCall(global::Galralio.Core.Models.RestRequests.Search.AdvertUserCallRequest data, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestRequests.Search.AdvertUserCallResponse>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AdvertUserCall", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Search.AdvertUserCallRequest), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Uses the same ReviewDto type as SaveCarComment below. The name string
            /// "SaveSearchReview" is what makes the builder resolve this interface method rather
            /// than the other one.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.ISearchApi.SaveSearchReview(global::Galralio.Core.Models.Dto.ReviewDto review, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { review, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SaveSearchReview", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.ReviewDto), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// The url string goes into the argument array as a plain reference. The result is a
            /// BaseResponse wrapping an array of CarModel.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.CarModel[]>> global::Galralio.Core.Services.Http.Api.ISearchApi.GetByUrl(string url, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { url, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.CarModel[]>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetByUrl", new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Shares its signature with SaveSearchReview. Copying one body into the other without
            /// changing the name string would send the other endpoint's request.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.ISearchApi.SaveCarComment(global::Galralio.Core.Models.Dto.ReviewDto review, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { review, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SaveCarComment", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.ReviewDto), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Returns the detail response for a long advert id. The body follows the same pack,
            /// build, invoke and cast steps as the other lookups.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Advert.CarDetailResponse> global::Galralio.Core.Services.Http.Api.ISearchApi.GetCarDetailAsync(long id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Advert.CarDetailResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetCarDetailAsync", new global::System.Type[] { typeof(long), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// The result is a bare string. The builder's object is cast to Task&lt;string&gt;, so
            /// the interface must also declare Task&lt;string&gt; for this member.
            /// </summary>
            global::System.Threading.Tasks.Task<string> global::Galralio.Core.Services.Http.Api.ISearchApi.GetSellerProfileUrlAsync(long id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<string>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetSellerProfileUrlAsync", new global::System.Type[] { typeof(long), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Explicit ISearchApi implementation with the same signature as the public
            /// GetSellerChatDeeplink above. Because an explicit member takes precedence for
            /// interface dispatch, callers holding an ISearchApi run this body.
            /// </summary>
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Advert.SellerChatDeeplinkResponse> global::Galralio.Core.Services.Http.Api.ISearchApi.GetSellerChatDeeplink(long id, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Advert.SellerChatDeeplinkResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetSellerChatDeeplink", new global::System.Type[] { typeof(long), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <summary>
            /// Explicit counterpart of the public SetViewFeed. Interface calls run this body,
            /// direct class calls run the public one, and both build identical requests.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.ISearchApi.SetViewFeed(global::Galralio.Core.Models.RestRequests.Search.ViewFeedRequest review, global::System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { review, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SetViewFeed", new global::System.Type[] { typeof(global::Galralio.Core.Models.RestRequests.Search.ViewFeedRequest), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
        }

        /// <summary>
        /// These attributes keep the class out of code coverage and make the debugger step over it.
        /// They also hide it from editor member listings.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIServicesApi : global::Galralio.Core.Services.Http.Api.IServicesApi
        {
            /// <summary>
            /// Read-only after construction. Every method uses it to obtain the request delegate
            /// for its own name and parameter types.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores both arguments without checking them. A null builder or client is only
            /// noticed on the first API call, when the delegate lookup or the request itself fails.
            /// </summary>
            public GalralioCoreServicesHttpApiIServicesApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                this.requestBuilder=requestBuilder;
                this.Client=client;
            }

            /// <summary>
            /// Get-only and set once in the constructor, so every call on this instance goes
            /// through the same HttpClient.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Services.DorviraPrePublishModel[]> GetPrePublishListAsync(global::System.Nullable<int> tariffId, bool all, int[] id, global::System.Threading.CancellationToken ct)
            {
                // The int[] is placed in the array as one element, not spread out. For example,
                // tariffId = null, all = true and id = {3, 7} give { null, true, int[]{3,7}, ct },
                // which is four elements matching four Type entries.
                var arguments = new object[] {tariffId, all, id, ct};
                // typeof(int[]) in the Type list must match the array parameter exactly. Changing
                // it to a List<int> in the interface would require updating this list too.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Services.DorviraPrePublishModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetPrePublishListAsync", new global::System.Type[] { typeof(global::System.Nullable<int>), typeof(bool), typeof(int[]), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> ChangeRegionAsync(global::System.Nullable<int> newRegionId, global::System.Threading.CancellationToken ct)
            {
                // newRegionId may be null. An unset value becomes a null element, so the builder
                // receives no region value for it.
                var arguments = new object[] {newRegionId, ct};
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ChangeRegionAsync", new global::System.Type[] { typeof(global::System.Nullable<int>), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Services.RegionIdModel[]> GetRegionsIdsAsync(global::System.Nullable<int> duration, global::System.Threading.CancellationToken ct)
            {
                // Packs the optional duration and the token. The result is an array of
                // RegionIdModel.
                var arguments = new object[] {duration, ct};
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Services.RegionIdModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetRegionsIdsAsync", new global::System.Type[] { typeof(global::System.Nullable<int>), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Services.DorviraPrePublishModel[]> global::Galralio.Core.Services.Http.Api.IServicesApi.GetPrePublishListAsync(global::System.Nullable<int> tariffId, bool all, int[] id, global::System.Threading.CancellationToken ct)
            {
                // Explicit IServicesApi version of the public method above. Calls through the
                // interface run this body, while direct calls on the class run the public one;
                // both pass the same data.
                var arguments = new object[] { tariffId, all, id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Services.DorviraPrePublishModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetPrePublishListAsync", new global::System.Type[] { typeof(global::System.Nullable<int>), typeof(bool), typeof(int[]), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IServicesApi.ChangeRegionAsync(global::System.Nullable<int> newRegionId, global::System.Threading.CancellationToken ct)
            {
                // Same packing as the public ChangeRegionAsync. Result is the non-generic
                // BaseResponse.
                var arguments = new object[] { newRegionId, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ChangeRegionAsync", new global::System.Type[] { typeof(global::System.Nullable<int>), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Services.RegionIdModel[]> global::Galralio.Core.Services.Http.Api.IServicesApi.GetRegionsIdsAsync(global::System.Nullable<int> duration, global::System.Threading.CancellationToken ct)
            {
                // Same packing as the public GetRegionsIdsAsync, reached only through an
                // IServicesApi reference.
                var arguments = new object[] { duration, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Services.RegionIdModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetRegionsIdsAsync", new global::System.Type[] { typeof(global::System.Nullable<int>), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiISettingsApi : global::Galralio.Core.Services.Http.Api.ISettingsApi
        {
            /// <summary>
            /// Set once in the constructor and never reassigned. It supplies the request delegate
            /// for both settings operations.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores the client and builder as given, with no null checks.
            /// </summary>
            public GalralioCoreServicesHttpApiISettingsApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                this.requestBuilder=requestBuilder;
                this.Client=client;
            }

            /// <summary>
            /// Fixed at construction. It is the HttpClient handed to every delegate this class
            /// invokes.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> SaveMyProfileAsync(global::Galralio.Core.Models.Dto.Account.MyProfileDto data, global::System.Threading.CancellationToken ct)
            {
                // The MyProfileDto instance is passed through unchanged as the first element. The
                // result is a BaseResponse.
                var arguments = new object[] {data, ct};
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SaveMyProfileAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Account.MyProfileDto), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> AddLearningCommentAsync(global::System.String data, global::System.Threading.CancellationToken ct)
            {
                // The parameter type is written as System.String, which is the same type as
                // string. typeof(System.String) in the Type list therefore matches an interface
                // declared with string.
                var arguments = new object[] {data, ct};
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddLearningCommentAsync", new global::System.Type[] { typeof(global::System.String), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.ISettingsApi.SaveMyProfileAsync(global::Galralio.Core.Models.Dto.Account.MyProfileDto data, global::System.Threading.CancellationToken ct)
            {
                // Explicit ISettingsApi counterpart of the public SaveMyProfileAsync. Interface
                // callers run this one.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SaveMyProfileAsync", new global::System.Type[] { typeof(global::Galralio.Core.Models.Dto.Account.MyProfileDto), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.ISettingsApi.AddLearningCommentAsync(global::System.String data, global::System.Threading.CancellationToken ct)
            {
                // Explicit ISettingsApi counterpart of the public AddLearningCommentAsync, with
                // the same array and Type list.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddLearningCommentAsync", new global::System.Type[] { typeof(global::System.String), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class GalralioCoreServicesHttpApiIStoryApi : global::Galralio.Core.Services.Http.Api.IStoryApi
        {
            /// <summary>
            /// Shared by all story methods to look up each request delegate by name and parameter
            /// types.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Saves the client and builder for later calls. No request is made here.
            /// </summary>
            public GalralioCoreServicesHttpApiIStoryApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                this.requestBuilder=requestBuilder;
                this.Client=client;
            }

            /// <summary>
            /// Assigned only in the constructor. All story requests use this one HttpClient.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task ViewStoryAsync(int id, global::System.Threading.CancellationToken cancellationToken)
            {
                // The token parameter is named cancellationToken here, not ct. Only its position
                // and type matter to the builder.
                var arguments = new object[] {id, cancellationToken};
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ViewStoryAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task CloseStoryAsync(int id, global::System.Threading.CancellationToken cancellationToken)
            {
                // Same shape as ViewStoryAsync: an int id plus the token. The name string alone
                // selects the interface method.
                var arguments = new object[] {id, cancellationToken};
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CloseStoryAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.InAppCommunication.InAppCommunicationModel> GetStoryByIdAsync(int id, global::System.Threading.CancellationToken ct)
            {
                // The result is a single InAppCommunicationModel for the given story id.
                var arguments = new object[] {id, ct};
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.InAppCommunication.InAppCommunicationModel>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetStoryByIdAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.InAppCommunication.InAppCommunicationModel[]> GetStoryUnauthorizedAsync(global::System.Threading.CancellationToken ct)
            {
                // The only story method with no id. The array holds just the token, and the result
                // is an array of InAppCommunicationModel.
                var arguments = new object[] {ct};
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.InAppCommunication.InAppCommunicationModel[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetStoryUnauthorizedAsync", new global::System.Type[] { typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IStoryApi.ViewStoryAsync(int id, global::System.Threading.CancellationToken cancellationToken)
            {
                // Explicit IStoryApi version. Interface calls reach this body instead of the
                // public ViewStoryAsync.
                var arguments = new object[] { id, cancellationToken };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ViewStoryAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IStoryApi.CloseStoryAsync(int id, global::System.Threading.CancellationToken cancellationToken)
            {
                // Explicit IStoryApi version of CloseStoryAsync with the same array and Type list.
                var arguments = new object[] { id, cancellationToken };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CloseStoryAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.InAppCommunication.InAppCommunicationModel> global::Galralio.Core.Services.Http.Api.IStoryApi.GetStoryByIdAsync(int id, global::System.Threading.CancellationToken ct)
            {
                // Explicit IStoryApi version of GetStoryByIdAsync. GetStoryUnauthorizedAsync has
                // only its public member, so interface calls to it run that public body.
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.InAppCommunication.InAppCommunicationModel>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetStoryByIdAsync", new global::System.Type[] { typeof(int), typeof(global::System.Threading.CancellationToken) }))(Client, arguments);
            }
        }
    }
}
