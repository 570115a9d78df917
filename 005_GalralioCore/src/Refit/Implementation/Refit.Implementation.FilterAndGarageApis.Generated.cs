/*
 * Implements the filter and garage HTTP API interfaces on top of Refit, so each interface call
 * becomes an HTTP request. Every method body takes the same two steps. First it boxes its
 * parameters into an object array in declaration order. Then it asks the shared request builder
 * for a delegate bound to the interface method with that name and those parameter types, runs it
 * with the shared HttpClient, and casts the returned object to the method's Task type. The garage
 * class receives its client and builder through its constructor and keeps both for every call, and
 * the filter class uses the same requestBuilder and Client members. Several methods exist both as
 * an explicit interface implementation and as a public method with an identical body, so either
 * route builds the same request.
 */
namespace Refit.Implementation
{
    internal static partial class GeneratedGalralio_Core
    {
        partial class GalralioCoreServicesHttpApiIFilterApi : global::Galralio.Core.Services.Http.Api.IFilterApi
        {
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IFilterApi.ConfigureFiltersNotificationsAsync(Galralio.Core.Models.Dto.Search.ConfigureFiltersNotificationsDto data, System.Threading.CancellationToken cancellationToken)
            {
                // The array carries the call's values by position, so its element order must match
                // the Type array below and the interface parameter list. Swapping data and
                // cancellationToken here would hand each value to the other parameter slot of the
                // built request.
                var arguments = new object[] { data, cancellationToken };
                // BuildRestResultFuncForMethod finds the IFilterApi method whose name and
                // parameter types match, and returns a delegate that builds and sends the request
                // from that method's Refit attributes. The third argument is null because the
                // method takes no generic type arguments. The delegate's result is typed object,
                // so the cast to Task<BaseResponse> relies on the builder creating its task from
                // the interface's declared return type.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ConfigureFiltersNotificationsAsync", new global::System.Type[] { typeof(Galralio.Core.Models.Dto.Search.ConfigureFiltersNotificationsDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterModelDto[]> global::Galralio.Core.Services.Http.Api.IFilterApi.GetFiltersAsync(System.Threading.CancellationToken ct)
            {
                // With only a token, the array has one element. Refit treats a CancellationToken
                // argument as the request's cancellation signal rather than as data to send, so
                // this call carries no caller values in the request.
                var arguments = new object[] { ct };
                // Worked trace: GetFiltersAsync(ct) looks up "GetFiltersAsync" with types
                // {CancellationToken}, invokes the delegate with Client and {ct}, and the awaited
                // task yields the FilterModelDto array the delegate produces from the response.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterModelDto[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFiltersAsync", new global::System.Type[] { typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterDetailsModelDto> global::Galralio.Core.Services.Http.Api.IFilterApi.GetFilterDetailsAsync(Galralio.Core.Models.Dto.Search.FilterModelDto filterModel, System.Threading.CancellationToken ct)
            {
                // A null filterModel is stored as a null entry, and the array still has length 2,
                // so positions stay aligned with the Type array; how a null body is handled is
                // left to the built delegate.
                var arguments = new object[] { filterModel, ct };
                // The name string and the Type array together select the interface method. If the
                // interface method is renamed or its parameter types change, this string and array
                // must change with it, or the lookup no longer finds a match.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterDetailsModelDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFilterDetailsAsync", new global::System.Type[] { typeof(Galralio.Core.Models.Dto.Search.FilterModelDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> global::Galralio.Core.Services.Http.Api.IFilterApi.DeleteFiltersAsync(int[] data, System.Threading.CancellationToken ct)
            {
                // data is an int[], and an int[] is not an object[], so C# stores it as one
                // element instead of spreading its items. For data = {3, 7} the array becomes
                // {int[]{3, 7}, ct}, with length 2.
                var arguments = new object[] { data, ct };
                // The cast names BaseResponse<string> rather than BaseResponse because Task<T> is
                // a class and not covariant. A task built for a different result type would throw
                // InvalidCastException here instead of converting.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteFiltersAsync", new global::System.Type[] { typeof(int[]), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>> global::Galralio.Core.Services.Http.Api.IFilterApi.GenerateFilterNameAsync(Galralio.Core.Models.Dto.Search.FilterModelDto filterModel, System.Threading.CancellationToken ct)
            {
                // The argument shape is the same (FilterModelDto, CancellationToken) as
                // GetFilterDetailsAsync and ResetFilterBrandsAsync.
                var arguments = new object[] { filterModel, ct };
                // Only the method name string tells this lookup apart from the other
                // FilterModelDto methods, since their Type arrays are identical. A copied name
                // here would silently send the other method's request.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse<string>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GenerateFilterNameAsync", new global::System.Type[] { typeof(Galralio.Core.Models.Dto.Search.FilterModelDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterModelDto> global::Galralio.Core.Services.Http.Api.IFilterApi.ResetFilterBrandsAsync(Galralio.Core.Models.Dto.Search.FilterModelDto filterModel, System.Threading.CancellationToken ct)
            {
                // filterModel is passed in and the awaited result is a FilterModelDto as well, but
                // the result is whatever the delegate produces from the response, not the argument
                // object itself.
                var arguments = new object[] { filterModel, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.Dto.Search.FilterModelDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ResetFilterBrandsAsync", new global::System.Type[] { typeof(Galralio.Core.Models.Dto.Search.FilterModelDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IFilterApi.SetEnabledFiltersAsync(int[] data, System.Threading.CancellationToken ct)
            {
                // The explicit interface version of SetEnabledFiltersAsync. The public method of
                // the same signature further down packs the same array.
                var arguments = new object[] { data, ct };
                // The name and types here are the same ones the public SetEnabledFiltersAsync
                // uses, so a call through IFilterApi and a call on the class instance build the
                // same request.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SetEnabledFiltersAsync", new global::System.Type[] { typeof(int[]), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.FilterRecommendationResultDto> global::Galralio.Core.Services.Http.Api.IFilterApi.GetFilterRecommendationsAsync(int[] regionIds, int[] citiesIds, int[] marks, int[] markTypes, System.Threading.CancellationToken ct)
            {
                // Five elements in order: regionIds, citiesIds, marks, markTypes, ct. The four
                // int[] values share one type, so the Type array cannot catch a reordering here;
                // only position keeps, for example, regionIds from being sent as citiesIds.
                var arguments = new object[] { regionIds, citiesIds, marks, markTypes, ct };
                // Each int[] stays a single element of the arguments array, and a null array
                // becomes a null entry at its position, so the ct slot stays at index 4 in every
                // case.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.FilterRecommendationResultDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFilterRecommendationsAsync", new global::System.Type[] { typeof(int[]), typeof(int[]), typeof(int[]), typeof(int[]), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse> SetEnabledFiltersAsync(int[] data, System.Threading.CancellationToken ct)
            {
                // The public counterpart of the explicit SetEnabledFiltersAsync. The lookup is
                // made against the interface method, so any attributes that shape the request come
                // from the interface declaration, not from this method.
                var arguments = new object[] { data, ct };
                // The body matches the explicit version exactly. Changing the request for one
                // route means changing both bodies to keep them in agreement.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("SetEnabledFiltersAsync", new global::System.Type[] { typeof(int[]), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.FilterRecommendationResultDto> GetFilterRecommendationsAsync(int[] regionIds, int[] citiesIds, int[] marks, int[] markTypes, System.Threading.CancellationToken ct)
            {
                // The public counterpart of the explicit GetFilterRecommendationsAsync, with the
                // same five-slot positional layout.
                var arguments = new object[] { regionIds, citiesIds, marks, markTypes, ct };
                // Same lookup as the explicit version, so both routes reach one interface method
                // and one request shape.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FilterModels.FilterRecommendationResultDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFilterRecommendationsAsync", new global::System.Type[] { typeof(int[]), typeof(int[]), typeof(int[]), typeof(int[]), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IFilterApi.UpdateRegionsForFiltersAsync(Galralio.Core.Models.Dto.Filter.UpdateRegionForFiltersDto model, System.Threading.CancellationToken cancellationToken)
            {
                // cancellationToken is named differently from the ct used elsewhere, but the
                // lookup matches by type, not parameter name, so the name has no effect on which
                // method is found.
                var arguments = new object[] { model, cancellationToken };
                // The cast goes to non-generic Task, so awaiting it reports only completion or an
                // exception, with no response value handed to the caller.
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateRegionsForFiltersAsync", new global::System.Type[] { typeof(Galralio.Core.Models.Dto.Filter.UpdateRegionForFiltersDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class GalralioCoreServicesHttpApiIGarageApi : global::Galralio.Core.Services.Http.Api.IGarageApi
        {
            /// <summary>
            /// Assigned once in the constructor and readonly, so every garage method uses the same
            /// builder for the life of the object.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIGarageApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // Client is get-only, so this HttpClient is the one passed to every delegate. Its
                // configured base address and handlers apply to each garage request.
                Client = client;
                // The this. prefix is required because the parameter shares the field's name.
                // Without it the parameter would be assigned to itself and the field would stay
                // null, making every call fail with a NullReferenceException.
                this.requestBuilder = requestBuilder;
            }
            /// <summary>
            /// Set only in the constructor and passed as the first argument to every built
            /// delegate.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetDto> global::Galralio.Core.Services.Http.Api.IGarageApi.GetById(int id, System.Threading.CancellationToken ct)
            {
                // Worked trace: GetById(42, ct) boxes 42 as an object, giving {42, ct}, which
                // lines up with {typeof(int), typeof(CancellationToken)}.
                var arguments = new object[] { id, ct };
                // The lookup matches the interface method GetById(int, CancellationToken). The
                // delegate fills in the request from that method's attributes, and the result is
                // cast to Task<GarageCarGetDto>.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetById", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetSummaryDtoGarageCarQueryResultDto> global::Galralio.Core.Services.Http.Api.IGarageApi.GetAll(Galralio.Core.Models.RestRequests.Garage.GarageCarFilterDtoQueryDto request, System.Threading.CancellationToken ct)
            {
                // The request DTO goes in as a single element, so all of its query settings travel
                // together to the delegate.
                var arguments = new object[] { request, ct };
                // The result type is one query-result DTO, so the caller gets one object rather
                // than a bare array.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetSummaryDtoGarageCarQueryResultDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] { typeof(Galralio.Core.Models.RestRequests.Garage.GarageCarFilterDtoQueryDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetFinancialInformationResponseDto> global::Galralio.Core.Services.Http.Api.IGarageApi.GetFinancialInformation(System.DateTimeOffset startedOn, System.DateTimeOffset endedOn, System.Threading.CancellationToken ct)
            {
                // startedOn and endedOn are both DateTimeOffset, so the Type array cannot tell
                // them apart. Only their order keeps the range correct, and swapping them would
                // silently send the dates reversed.
                var arguments = new object[] { startedOn, endedOn, ct };
                // Both DateTimeOffset values are boxed structs, so neither can be null and both
                // positions are always filled.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetFinancialInformationResponseDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFinancialInformation", new global::System.Type[] { typeof(System.DateTimeOffset), typeof(System.DateTimeOffset), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetDto> GetById(int id, System.Threading.CancellationToken ct)
            {
                // The public counterpart of the explicit GetById, with the same boxed id and
                // token.
                var arguments = new object[] { id, ct };
                // Same name and types as the explicit GetById, so both routes send the same
                // request.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetById", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetSummaryDtoGarageCarQueryResultDto> GetAll(Galralio.Core.Models.RestRequests.Garage.GarageCarFilterDtoQueryDto request, System.Threading.CancellationToken ct)
            {
                // The public counterpart of the explicit GetAll.
                var arguments = new object[] { request, ct };
                // The lookup is identical to the explicit GetAll's, so the two stay
                // interchangeable only while their bodies match.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetSummaryDtoGarageCarQueryResultDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] { typeof(Galralio.Core.Models.RestRequests.Garage.GarageCarFilterDtoQueryDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetFinancialInformationResponseDto> GetFinancialInformation(System.DateTimeOffset startedOn, System.DateTimeOffset endedOn, System.Threading.CancellationToken ct)
            {
                // The public counterpart of the explicit GetFinancialInformation, with the same
                // start-then-end ordering rule.
                var arguments = new object[] { startedOn, endedOn, ct };
                // Same lookup as the explicit version, including both DateTimeOffset types in
                // order.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarGetFinancialInformationResponseDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFinancialInformation", new global::System.Type[] { typeof(System.DateTimeOffset), typeof(System.DateTimeOffset), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageResponseDto> CreateFromCustom(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromCustomDto car, System.Threading.CancellationToken ct)
            {
                // CreateFromCustom, CreateFromCheck and CreateFromUrl all take a single DTO and
                // return GarageResponseDto. They differ in DTO type and name string.
                var arguments = new object[] { car, ct };
                // Here the DTO type alone would also single out the method, but the name is still
                // part of the lookup key, so both must match the interface.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageResponseDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFromCustom", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromCustomDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageResponseDto> CreateFromCheck(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromCheckDto car, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { car, ct };
                // Returns GarageResponseDto like CreateFromCustom. The cast type must match the
                // interface return for the same reason as elsewhere: Task<T> does not convert
                // between result types.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageResponseDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFromCheck", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromCheckDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromFavoriteResponseDto[]> CreateFromFavorites(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromFavoriteDto car, System.Threading.CancellationToken ct)
            {
                // Unlike the other create methods, this one resolves to an array of response DTOs
                // for one input DTO.
                var arguments = new object[] { car, ct };
                // The cast names the array type GarageCarCreateFromFavoriteResponseDto[], so a
                // task built for a single response object would fail this cast.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromFavoriteResponseDto[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFromFavorites", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromFavoriteDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageResponseDto> CreateFromUrl(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromUrlDto car, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { car, ct };
                // Same pattern as the other create methods, looked up under the name
                // "CreateFromUrl".
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageResponseDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFromUrl", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarCreateFromUrlDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task UpdatePurchaseData(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdatePurchaseDataDto data, System.Threading.CancellationToken ct)
            {
                // UpdatePurchaseData, UpdateSaleData, UpdateComment and UpdateCosts each send one
                // DTO and return a plain Task. A caller learns success or failure only by awaiting
                // it.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdatePurchaseData", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdatePurchaseDataDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task UpdateSaleData(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateSaleDataDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                // Cast to non-generic Task, so no response body reaches the caller.
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateSaleData", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateSaleDataDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task UpdateComment(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCommentDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                // Same one-DTO, plain-Task shape as the other update methods.
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateComment", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCommentDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task UpdateCosts(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCostsDto data, System.Threading.CancellationToken ct)
            {
                var arguments = new object[] { data, ct };
                // UpdateCosts (plural) takes GarageCarUpdateCostsDto, and UpdateCost further down
                // takes GarageCarUpdateCostDto. The name string and Type array keep the two
                // lookups apart.
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateCosts", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCostsDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageResponseDto> AddImageGallery(Galralio.Core.Models.RestResponses.Garage.GarageCarAddImageGalleryDto data, System.Threading.CancellationToken ct)
            {
                // The only update-style method in this group that returns a value, a
                // GarageResponseDto, rather than a plain Task.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageResponseDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddImageGallery", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarAddImageGalleryDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FileBinary.FileDto> UploadFileAsync(int garageCarId, global::Refit.FileInfoPart file, System.Threading.CancellationToken ct)
            {
                // FileInfoPart is Refit's type for sending a file from disk as a part of a
                // multipart body. The built delegate reads it when the request is built, so the
                // file must still exist when the call is made.
                var arguments = new object[] { garageCarId, file, ct };
                // Three slots: the car id, the file part and the token. The int and FileInfoPart
                // types differ, so the Type array pins each to its parameter.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.FileBinary.FileDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UploadFileAsync", new global::System.Type[] { typeof(int), typeof(global::Refit.FileInfoPart), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task DeleteFile(int garageCarId, string fileCode, System.Threading.CancellationToken ct)
            {
                // fileCode is a string, so a null value is stored as a null entry and the array
                // still has three elements.
                var arguments = new object[] { garageCarId, fileCode, ct };
                // Plain Task, so the caller gets no body back, only completion or an exception.
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteFile", new global::System.Type[] { typeof(int), typeof(string), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task Delete(int id, System.Threading.CancellationToken ct)
            {
                // Delete, DeleteCost, DeleteGoal and ArchiveGoal all take (int,
                // CancellationToken). Only the name string distinguishes their lookups.
                var arguments = new object[] { id, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarCostResponseDto> AddCost(Galralio.Core.Models.RestResponses.Garage.GarageCarAddCostDto data, System.Threading.CancellationToken ct)
            {
                // Returns the cost response DTO, the same element type GetCostHistory returns as
                // an array.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarCostResponseDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddCost", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarAddCostDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task DeleteCost(int costId, System.Threading.CancellationToken ct)
            {
                // costId is boxed like the other ids. The lookup matches by type, so the
                // parameter's name does not affect which method is found.
                var arguments = new object[] { costId, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteCost", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task UpdateCost(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCostDto data, System.Threading.CancellationToken ct)
            {
                // Takes the single-cost DTO GarageCarUpdateCostDto, not the
                // GarageCarUpdateCostsDto used by UpdateCosts.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateCost", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateCostDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarCostResponseDto[]> GetCostHistory(int carId, int? categoryId, System.Threading.CancellationToken ct)
            {
                // Boxing a null int? gives a null reference, while a value of 4 gives a boxed int
                // 4. The Type array still lists typeof(int?), so the lookup matches the nullable
                // parameter either way.
                var arguments = new object[] { carId, categoryId, ct };
                // The delegate receives either null or a boxed int in the categoryId slot, and how
                // each is sent depends on the interface method's attributes.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageCarCostResponseDto[]>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetCostHistory", new global::System.Type[] { typeof(int), typeof(int?), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths.GarageCarGetProfitsByMonthsResponseDto> GetProfitsByMonths(System.Threading.CancellationToken ct)
            {
                // Only the token is passed, so nothing from the caller selects a range. The
                // response is whatever the delegate produces for this fixed request.
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths.GarageCarGetProfitsByMonthsResponseDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetProfitsByMonths", new global::System.Type[] { typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task UpdateMainInfo(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateMainInfoDto data, System.Threading.CancellationToken ct)
            {
                // Same one-DTO, plain-Task shape as the other garage update methods.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateMainInfo", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.GarageCarUpdateMainInfoDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.Goals.GarageGoalsInfoDto> ListGoals(System.Threading.CancellationToken ct)
            {
                // Token-only call. The single GarageGoalsInfoDto result carries the goals data
                // from the response.
                var arguments = new object[] { ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.Goals.GarageGoalsInfoDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ListGoals", new global::System.Type[] { typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task CreateFinancialGoal(Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalDto data, System.Threading.CancellationToken ct)
            {
                // CreateFinancialGoal and UpdateFinancialGoal take the same GarageFinancialGoalDto
                // type, so only the name string chooses between creating and updating.
                var arguments = new object[] { data, ct };
                // Create returns a plain Task, while the matching update returns
                // GarageFinancialGoalInfo, so the two casts differ even though the inputs share a
                // type.
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateFinancialGoal", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task CreateSalesGoal(Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalDto data, System.Threading.CancellationToken ct)
            {
                // Same pairing as the financial goal: CreateSalesGoal and UpdateSalesGoal share
                // GarageSalesGoalDto and differ only by name.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("CreateSalesGoal", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task DeleteGoal(int goalId, System.Threading.CancellationToken ct)
            {
                // Same (int, CancellationToken) shape as ArchiveGoal. A wrong name string here
                // would send the archive request instead of the delete.
                var arguments = new object[] { goalId, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteGoal", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalInfo> UpdateFinancialGoal(Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalDto data, System.Threading.CancellationToken ct)
            {
                // The awaited GarageFinancialGoalInfo is produced by the delegate from the
                // response, not taken from data.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalInfo>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateFinancialGoal", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.Goals.GarageFinancialGoalDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalInfo> UpdateSalesGoal(Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalDto data, System.Threading.CancellationToken ct)
            {
                // Returns GarageSalesGoalInfo. The cast must name this exact type, since Task<T>
                // does not convert between result types.
                var arguments = new object[] { data, ct };
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalInfo>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateSalesGoal", new global::System.Type[] { typeof(Galralio.Core.Models.RestResponses.Garage.Goals.GarageSalesGoalDto), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task ArchiveGoal(int goalId, System.Threading.CancellationToken ct)
            {
                // Shares its argument shape with DeleteGoal, so the "ArchiveGoal" string is what
                // selects this request.
                var arguments = new object[] { goalId, ct };
                return (global::System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ArchiveGoal", new global::System.Type[] { typeof(int), typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageAutotekaEntryPointDto> GetGarageEntryPoint(System.Threading.CancellationToken ct)
            {
                // Token-only call. The request carries no caller values, and the result is one
                // GarageAutotekaEntryPointDto.
                var arguments = new object[] { ct };
                // The lookup key is the name plus {CancellationToken}, and the result is cast to
                // Task<GarageAutotekaEntryPointDto>.
                return (global::System.Threading.Tasks.Task<global::Galralio.Core.Models.RestResponses.Garage.GarageAutotekaEntryPointDto>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetGarageEntryPoint", new global::System.Type[] { typeof(System.Threading.CancellationToken) } , null))(Client, arguments);
            }
        }
    }
}
