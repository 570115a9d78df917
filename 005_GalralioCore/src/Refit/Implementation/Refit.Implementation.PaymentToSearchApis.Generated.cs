/*
 * Implements the payment, posting, promo code, recommender, reseller school and search HTTP API
 * interfaces on top of Refit. Every method follows one path: it packs its parameters into an
 * object array in declaration order. It then asks the IRequestBuilder for the request function
 * matching its own name and parameter types, and invokes that function with the class's
 * HttpClient. Finally it casts the returned object to the method's Task type. The constructors
 * store the HttpClient and request builder they receive. Warnings stay disabled from here to the
 * closing restore.
 */
#pragma warning disable
namespace Refit.Implementation {
    using System;
    using System.Net.Http;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Reflection;
    using System.ComponentModel;
    using Refit;
    using Galralio.Core.Services.Http.Api;
    using Galralio.Core.Models.RestRequests.Payment;
    using Galralio.Core.Models.RestResponses.Payment;
    using Galralio.Core.Models.RestResponses.Posting;
    using Galralio.Core.Models.RestResponses.PromoCodes;
    using Galralio.Core.Models.RestRequests.Recommender;
    using Galralio.Core.Models.RestResponses;
    using Galralio.Core.Models.RestResponses.Account;
    using Galralio.Core.Models.RestRequests.Search;
    using Galralio.Core.Enums;
    using Galralio.Core.Models.Dto.Search;
    using Galralio.Core.Models.RestResponses.FilterModels;
    using Galralio.Core.Models.RestResponses.Search;
    using Galralio.Core.Models.Dto;
    using Galralio.Core.Models.RestResponses.Advert;
    using System.Runtime.CompilerServices;
    static partial class GeneratedGalralio_Core {
        /// <inheritdoc />
        partial class GalralioCoreServicesHttpApiIPaymentApi : Galralio.Core.Services.Http.Api.IPaymentApi
        {
            /// <summary>
            /// Explicit interface implementation, so it is reachable only through an IPaymentApi
            /// reference. The request object is handed to the request function untouched, and Refit
            /// decides how it becomes part of the HTTP call from the interface method's
            /// declaration.
            /// </summary>
            global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Payment.GetPaymentInfoResponse> global::Galralio.Core.Services.Http.Api.IPaymentApi.GetPaymentInfoAsync(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest paymentId, global::System.Threading.CancellationToken ct)
            {
                // The order must match the parameter order, because the request function reads
                // arguments by position. Swapping paymentId and ct would hand each value to the
                // wrong parameter.
                var arguments = new object[] { paymentId, ct };
                // The name plus the Type array identify the interface method exactly, so overloads
                // with the same name cannot be confused. The returned object is a Task of
                // GetPaymentInfoResponse only because the builder built it for this method's
                // return type, which is what lets the cast succeed.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Payment.GetPaymentInfoResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPaymentInfoAsync", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Sends only a cancellation token, so the request carries no caller data beyond what
            /// the interface declaration and the client supply. The response body is deserialized
            /// into a List of SavedPaymentCardData.
            /// </summary>
            global::System.Threading.Tasks.Task<System.Collections.Generic.List<Galralio.Core.Models.RestResponses.Payment.SavedPaymentCardData>> global::Galralio.Core.Services.Http.Api.IPaymentApi.GetBankCardsAsync(global::System.Threading.CancellationToken ct)
            {
                // Single-element array: the token sits at index 0, its only position in the
                // parameter list.
                var arguments = new object[] { ct };
                // If the token is cancelled, the returned task ends cancelled instead of producing
                // a list.
                return ((global::System.Threading.Tasks.Task<System.Collections.Generic.List<Galralio.Core.Models.RestResponses.Payment.SavedPaymentCardData>>)requestBuilder.BuildRestResultFuncForMethod("GetBankCardsAsync", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Returns a plain Task, so the caller learns only completion or failure, and no
            /// response body is turned into a value.
            /// </summary>
            global::System.Threading.Tasks.Task global::Galralio.Core.Services.Http.Api.IPaymentApi.RemoveBankCardsAsync(int[] bankCardIds, global::System.Threading.CancellationToken ct)
            {
                // The int array is stored as a single element, not spread out, so the request
                // function receives the whole array as its first argument. An empty array goes
                // through unchanged.
                var arguments = new object[] { bankCardIds, ct };
                // Cast to the non-generic Task because the interface method declares Task with no
                // result; the builder returns a task of that shape for such methods.
                return ((global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("RemoveBankCardsAsync", new global::System.Type[]{ typeof(int[]), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIPostingApi : Galralio.Core.Services.Http.Api.IPostingApi
        {
            /// <summary>
            /// Resolves interface methods to request functions. Every method of this class shares
            /// it, and it is set once in the constructor.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIPostingApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Exposed through the Client property, so callers can reach the same HttpClient
                // that every request of this instance goes through.
                Client = client;
                // Neither argument is checked here, so a null builder shows up only as a
                // NullReferenceException on the first API call.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Posting.VinInfoModel> GetVinInfo(string vin, global::System.Threading.CancellationToken ct)
            {
                // Public method with the same signature as the explicit interface implementation
                // below. Calls through the class type land here and calls through IPostingApi land
                // there, and both build the identical request.
                var arguments = new object[] { vin, ct };
                // The vin string is passed as is; a null vin becomes a null element, and the
                // request function decides what that means.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Posting.VinInfoModel>)requestBuilder.BuildRestResultFuncForMethod("GetVinInfo", new global::System.Type[]{ typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Repeats the public GetVinInfo body exactly. Any change to how this request is built
            /// must be made in both methods, or calls through the class and through the interface
            /// will differ.
            /// </summary>
            global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Posting.VinInfoModel> global::Galralio.Core.Services.Http.Api.IPostingApi.GetVinInfo(string vin, global::System.Threading.CancellationToken ct)
            {
                // Same argument layout as the public method: vin at index 0, token at index 1.
                var arguments = new object[] { vin, ct };
                // Looks up the same interface method name and types, so both paths share one
                // request definition.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Posting.VinInfoModel>)requestBuilder.BuildRestResultFuncForMethod("GetVinInfo", new global::System.Type[]{ typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIPromoCodesApi : Galralio.Core.Services.Http.Api.IPromoCodesApi
        {
            /// <summary>
            /// Set once in the constructor and shared by all six promo code methods, public and
            /// explicit alike.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIPromoCodesApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Every request made through this instance uses this client.
                Client = client;
                // Stored without validation; a null builder fails only when a method runs.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<Galralio.Core.Models.RestResponses.PromoCodes.PromoCodeModel>> GetPromoCodesAsync(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest paymentId, global::System.Threading.CancellationToken cancellationToken)
            {
                // Arguments are paymentId and then cancellationToken, the same order as the Type
                // array on the next line. The two must stay aligned, or the positional read goes
                // wrong.
                var arguments = new object[] { paymentId, cancellationToken };
                // Reuses the payment info request type as the promo code query input, so an object
                // built for IPaymentApi.GetPaymentInfoAsync also fits here.
                return ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<Galralio.Core.Models.RestResponses.PromoCodes.PromoCodeModel>>)requestBuilder.BuildRestResultFuncForMethod("GetPromoCodesAsync", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.PromoCodes.PromoCodeModel> CheckPromoCodeAsync(string promocode, Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest paymentId, global::System.Threading.CancellationToken cancellationToken)
            {
                // Three arguments: promocode first, then paymentId, then the token, each at its
                // parameter's index. For example, CheckPromoCodeAsync(code, req, ct) yields {
                // code, req, ct }.
                var arguments = new object[] { promocode, paymentId, cancellationToken };
                // String, GetPaymentInfoRequest and CancellationToken together pick this method.
                // Changing a parameter type in the interface requires the same change in this
                // array and in the explicit version below.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.PromoCodes.PromoCodeModel>)requestBuilder.BuildRestResultFuncForMethod("CheckPromoCodeAsync", new global::System.Type[]{ typeof(string), typeof(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.PromoCodes.FilterRestrictionsDto> GetActivePromocodeFilterAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                // Takes no caller data, so every call asks for the same resource and differs only
                // in what the server currently returns.
                var arguments = new object[] { cancellationToken };
                // The body is deserialized into FilterRestrictionsDto.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.PromoCodes.FilterRestrictionsDto>)requestBuilder.BuildRestResultFuncForMethod("GetActivePromocodeFilterAsync", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Serves calls through an IPromoCodesApi reference. It mirrors the public
            /// GetPromoCodesAsync, so the two must change together.
            /// </summary>
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<Galralio.Core.Models.RestResponses.PromoCodes.PromoCodeModel>> global::Galralio.Core.Services.Http.Api.IPromoCodesApi.GetPromoCodesAsync(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest paymentId, global::System.Threading.CancellationToken cancellationToken)
            {
                // Same positional layout as the public version: paymentId at index 0,
                // cancellationToken at index 1.
                var arguments = new object[] { paymentId, cancellationToken };
                // Resolves to the same interface method as the public version, so both produce the
                // same request.
                return ((global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<Galralio.Core.Models.RestResponses.PromoCodes.PromoCodeModel>>)requestBuilder.BuildRestResultFuncForMethod("GetPromoCodesAsync", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Interface-side twin of the public CheckPromoCodeAsync, with the same three arguments
            /// in the same order.
            /// </summary>
            global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.PromoCodes.PromoCodeModel> global::Galralio.Core.Services.Http.Api.IPromoCodesApi.CheckPromoCodeAsync(string promocode, Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest paymentId, global::System.Threading.CancellationToken cancellationToken)
            {
                // The promocode must stay at index 0, ahead of paymentId, to match the declared
                // parameter list.
                var arguments = new object[] { promocode, paymentId, cancellationToken };
                // An overload of CheckPromoCodeAsync with a different signature would need its own
                // Type array, or this lookup would miss it.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.PromoCodes.PromoCodeModel>)requestBuilder.BuildRestResultFuncForMethod("CheckPromoCodeAsync", new global::System.Type[]{ typeof(string), typeof(Galralio.Core.Models.RestRequests.Payment.GetPaymentInfoRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Interface-side twin of the public GetActivePromocodeFilterAsync.
            /// </summary>
            global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.PromoCodes.FilterRestrictionsDto> global::Galralio.Core.Services.Http.Api.IPromoCodesApi.GetActivePromocodeFilterAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                // The token is the only argument, at index 0.
                var arguments = new object[] { cancellationToken };
                // Cast to the FilterRestrictionsDto task, matching the interface's return type.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.PromoCodes.FilterRestrictionsDto>)requestBuilder.BuildRestResultFuncForMethod("GetActivePromocodeFilterAsync", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIRecommenderApi : Galralio.Core.Services.Http.Api.IRecommenderApi
        {
            /// <summary>
            /// Shared by GetList and SetShown, including their explicit interface forms.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIRecommenderApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // The recommender requests go through this client.
                Client = client;
                // Kept for the lifetime of the instance; nothing reassigns it.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]> GetList(global::System.Threading.CancellationToken ct)
            {
                // Only a token is sent, and the response is read as an array of CarModel.
                var arguments = new object[] { ct };
                // An empty result arrives as whatever the server body deserializes to; this method
                // does not check or replace it.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetList", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> SetShown(Galralio.Core.Models.RestRequests.Recommender.ShownRequest data, global::System.Threading.CancellationToken ct)
            {
                // The ShownRequest object is passed whole as the first argument, and Refit turns
                // it into request content according to the interface declaration.
                var arguments = new object[] { data, ct };
                // The reply is read as BaseResponse, the plain form without a payload type, unlike
                // the generic BaseResponse used by the search filter methods.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SetShown", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Recommender.ShownRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Interface-side twin of the public GetList, so any change must be mirrored there.
            /// </summary>
            global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]> global::Galralio.Core.Services.Http.Api.IRecommenderApi.GetList(global::System.Threading.CancellationToken ct)
            {
                // Token-only argument array, identical to the public version.
                var arguments = new object[] { ct };
                // Same name and Type array as the public GetList, so the same request function is
                // used.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetList", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Interface-side twin of the public SetShown, with data and then the token.
            /// </summary>
            global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IRecommenderApi.SetShown(Galralio.Core.Models.RestRequests.Recommender.ShownRequest data, global::System.Threading.CancellationToken ct)
            {
                // data stays at index 0; moving it would send the token where the request body is
                // expected.
                var arguments = new object[] { data, ct };
                // Resolves to the same interface method as the public SetShown.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SetShown", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Recommender.ShownRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class GalralioCoreServicesHttpApiIResellerSchoolApi : Galralio.Core.Services.Http.Api.IResellerSchoolApi
        {
            /// <summary>
            /// Shared by the settings and application methods of this class.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public GalralioCoreServicesHttpApiIResellerSchoolApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Both reseller school requests use this client.
                Client = client;
                // Assigned once and never changed afterwards.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.ResellerSchoolSettings> GetResellerSchoolSettingsAsync(global::System.Threading.CancellationToken ct)
            {
                // Token only; the body is deserialized into ResellerSchoolSettings.
                var arguments = new object[] { ct };
                // Name and a single CancellationToken type identify this method.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.ResellerSchoolSettings>)requestBuilder.BuildRestResultFuncForMethod("GetResellerSchoolSettingsAsync", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> SendApplicationAsync(global::System.Threading.CancellationToken ct)
            {
                // Sends no caller data, only the token. The outcome is reported through the
                // BaseResponse the server returns, not through an exception thrown by this code.
                var arguments = new object[] { ct };
                // Cast to the non-generic BaseResponse task.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SendApplicationAsync", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Interface-side twin of the public GetResellerSchoolSettingsAsync.
            /// </summary>
            global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.ResellerSchoolSettings> global::Galralio.Core.Services.Http.Api.IResellerSchoolApi.GetResellerSchoolSettingsAsync(global::System.Threading.CancellationToken ct)
            {
                // Same one-element argument array as the public version.
                var arguments = new object[] { ct };
                // Same lookup as the public version, so both send the same request.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Account.ResellerSchoolSettings>)requestBuilder.BuildRestResultFuncForMethod("GetResellerSchoolSettingsAsync", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <summary>
            /// Interface-side twin of the public SendApplicationAsync.
            /// </summary>
            global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IResellerSchoolApi.SendApplicationAsync(global::System.Threading.CancellationToken ct)
            {
                // Token at index 0, the method's only parameter.
                var arguments = new object[] { ct };
                // Resolves to the same interface method as the public SendApplicationAsync.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SendApplicationAsync", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Reflection.ObfuscationAttribute(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class GalralioCoreServicesHttpApiISearchApi : Galralio.Core.Services.Http.Api.ISearchApi
        {
            /// <summary>
            /// Shared by every search method below. Each method builds its request function through
            /// it on every call.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public GalralioCoreServicesHttpApiISearchApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // All search, advert, filter and review requests of this instance go through this
                // client.
                Client = client;
                // Stored as given, with no null check.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Search.SearchCarsResponse> GetCarsAsync(int take, int? skip, Galralio.Core.Enums.SearchSortType? sort, Galralio.Core.Enums.SearchPeriodType? period, bool? isAuctionEnable, global::System.Threading.CancellationToken ct)
            {
                // take is a plain int and always boxed to a value. skip, sort, period and
                // isAuctionEnable are nullable, and boxing a nullable without a value yields null.
                // So GetCarsAsync(20, null, null, null, null, ct) produces { 20, null, null, null,
                // null, ct }.
                var arguments = new object[] { take, skip, sort, period, isAuctionEnable, ct };
                // The Type array lists the nullable types int?, SearchSortType?, SearchPeriodType?
                // and bool?, not their underlying types, because the lookup must match the
                // declared parameters exactly.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Search.SearchCarsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetCarsAsync", new global::System.Type[]{ typeof(int), typeof(int?), typeof(Galralio.Core.Enums.SearchSortType?), typeof(Galralio.Core.Enums.SearchPeriodType?), typeof(bool?), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel> GetCarAsync(int id, global::System.Threading.CancellationToken ct)
            {
                // id is an int here, while the advert methods below take long ids. A caller
                // holding a long must narrow it to use this method.
                var arguments = new object[] { id, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel>)requestBuilder.BuildRestResultFuncForMethod("GetCarAsync", new global::System.Type[]{ typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]> GetDemoCarsAsync(int? minId, global::System.Threading.CancellationToken ct)
            {
                // minId is optional. When it has no value, index 0 holds null rather than zero.
                var arguments = new object[] { minId, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetDemoCarsAsync", new global::System.Type[]{ typeof(int?), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.FilterModels.FilterCommonInfoModel>> SaveFilterAsync(Galralio.Core.Models.Dto.Search.FilterModelDto data, global::System.Threading.CancellationToken ct)
            {
                // The FilterModelDto is passed whole, and the result is a BaseResponse wrapping
                // FilterCommonInfoModel.
                var arguments = new object[] { data, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.FilterModels.FilterCommonInfoModel>>)requestBuilder.BuildRestResultFuncForMethod("SaveFilterAsync", new global::System.Type[]{ typeof(Galralio.Core.Models.Dto.Search.FilterModelDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]> GetDoublesAsync(long id, global::System.Threading.CancellationToken ct)
            {
                // Takes a long id and returns an array of CarModel for that id.
                var arguments = new object[] { id, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesAsync", new global::System.Type[]{ typeof(long), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.GalleryImageModel[]> GetAdvertImages(long id, global::System.Threading.CancellationToken ct)
            {
                // Same long id and token shape as GetDoublesAsync; the body is read as an array of
                // GalleryImageModel.
                var arguments = new object[] { id, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.GalleryImageModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetAdvertImages", new global::System.Type[]{ typeof(long), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Search.ExtendedAdvertImagesResponse> GetExtendedAdvertImages(long id, global::System.Threading.CancellationToken ct)
            {
                // Same id shape as GetAdvertImages, but the result is a single
                // ExtendedAdvertImagesResponse object instead of an array.
                var arguments = new object[] { id, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Search.ExtendedAdvertImagesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetExtendedAdvertImages", new global::System.Type[]{ typeof(long), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Search.NewCarsResponse> GetNewCars(int minId, global::System.Threading.CancellationToken ct)
            {
                // minId here is a non-nullable int, so a value is always sent, unlike
                // GetDemoCarsAsync where it may be null.
                var arguments = new object[] { minId, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Search.NewCarsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetNewCars", new global::System.Type[]{ typeof(int), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task AddCarIgnore(Galralio.Core.Models.RestRequests.Search.AddCarIgnoreRequest data, global::System.Threading.CancellationToken ct)
            {
                // Returns a plain Task, so only completion or failure reaches the caller.
                var arguments = new object[] { data, ct };
                return ((global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("AddCarIgnore", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Search.AddCarIgnoreRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task ReestablishAdvert(Galralio.Core.Models.RestRequests.Search.AddCarIgnoreRequest data, global::System.Threading.CancellationToken ct)
            {
                // Takes the same AddCarIgnoreRequest type as AddCarIgnore. The two differ only in
                // the method name given to the builder, which selects a separate interface
                // declaration.
                var arguments = new object[] { data, ct };
                return ((global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("ReestablishAdvert", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Search.AddCarIgnoreRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Search.GetHiddenAdvertsResponse> GetHiddenAdvertsAsync(Galralio.Core.Models.RestRequests.Search.GetHiddenAdvertsRequest data, global::System.Threading.CancellationToken ct)
            {
                // The GetHiddenAdvertsRequest is passed whole; the body is read as
                // GetHiddenAdvertsResponse.
                var arguments = new object[] { data, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Search.GetHiddenAdvertsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetHiddenAdvertsAsync", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Search.GetHiddenAdvertsRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<string>> DeleteFilterAsync(Galralio.Core.Models.RestRequests.Search.DeleteFilterRequest data, global::System.Threading.CancellationToken ct)
            {
                // The reply is a BaseResponse wrapping a string.
                var arguments = new object[] { data, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<string>>)requestBuilder.BuildRestResultFuncForMethod("DeleteFilterAsync", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Search.DeleteFilterRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]> GetPhoneAdvertsAsync(string number, bool? isMobile, int? advertId, global::System.Threading.CancellationToken ct)
            {
                // number may be null, and isMobile and advertId box to null when empty. For
                // example, GetPhoneAdvertsAsync(n, true, null, ct) yields { n, true, null, ct }.
                var arguments = new object[] { number, isMobile, advertId, ct };
                // The string, bool?, int? and CancellationToken types must stay in this order to
                // match the declaration.
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetPhoneAdvertsAsync", new global::System.Type[]{ typeof(string), typeof(bool?), typeof(int?), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]> GetBlockedCarsAsync(global::System.Threading.CancellationToken ct)
            {
                // Token only; returns an array of CarModel.
                var arguments = new object[] { ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.CarModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetBlockedCarsAsync", new global::System.Type[]{ typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestRequests.Search.AdvertUserCallResponse>> AdvertUserCall(Galralio.Core.Models.RestRequests.Search.AdvertUserCallRequest data, global::System.Threading.CancellationToken ct)
            {
                // The AdvertUserCallRequest is passed whole. The reply wraps
                // AdvertUserCallResponse in BaseResponse.
                var arguments = new object[] { data, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestRequests.Search.AdvertUserCallResponse>>)requestBuilder.BuildRestResultFuncForMethod("AdvertUserCall", new global::System.Type[]{ typeof(Galralio.Core.Models.RestRequests.Search.AdvertUserCallRequest), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task SaveSearchReview(Galralio.Core.Models.Dto.ReviewDto review, global::System.Threading.CancellationToken ct)
            {
                // Shares ReviewDto with SaveCarComment below. The method name alone decides which
                // interface declaration, and so which request, is used.
                var arguments = new object[] { review, ct };
                return ((global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("SaveSearchReview", new global::System.Type[]{ typeof(Galralio.Core.Models.Dto.ReviewDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.CarModel[]>> GetByUrl(string url, global::System.Threading.CancellationToken ct)
            {
                // The url is sent as a string argument. The resulting cars come wrapped in
                // BaseResponse rather than as a bare array.
                var arguments = new object[] { url, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.BaseResponse<Galralio.Core.Models.RestResponses.CarModel[]>>)requestBuilder.BuildRestResultFuncForMethod("GetByUrl", new global::System.Type[]{ typeof(string), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task SaveCarComment(Galralio.Core.Models.Dto.ReviewDto review, global::System.Threading.CancellationToken ct)
            {
                // Same argument shape as SaveSearchReview; only the name passed to the builder
                // differs.
                var arguments = new object[] { review, ct };
                return ((global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod("SaveCarComment", new global::System.Type[]{ typeof(Galralio.Core.Models.Dto.ReviewDto), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Advert.CarDetailResponse> GetCarDetailAsync(long id, global::System.Threading.CancellationToken ct)
            {
                // Takes a long id; the body is read as CarDetailResponse.
                var arguments = new object[] { id, ct };
                return ((global::System.Threading.Tasks.Task<Galralio.Core.Models.RestResponses.Advert.CarDetailResponse>)requestBuilder.BuildRestResultFuncForMethod("GetCarDetailAsync", new global::System.Type[]{ typeof(long), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<string> GetSellerProfileUrlAsync(long id, global::System.Threading.CancellationToken ct)
            {
                // With a string return type, Refit hands back the response body text instead of
                // deserializing it into a model.
                var arguments = new object[] { id, ct };
                return ((global::System.Threading.Tasks.Task<string>)requestBuilder.BuildRestResultFuncForMethod("GetSellerProfileUrlAsync", new global::System.Type[]{ typeof(long), typeof(global::System.Threading.CancellationToken) })(Client, arguments));
            }
        }
    }
}
#pragma warning restore
