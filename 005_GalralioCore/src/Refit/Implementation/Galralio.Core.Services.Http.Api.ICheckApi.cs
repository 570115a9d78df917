/*
 * Implements the check API for car history, Autoteka reports and previews, check history lists,
 * sharing, and reviews. The constructor stores one HttpClient and one IRequestBuilder. Every
 * method packs its parameters into an object array, looks up the matching REST function by method
 * name plus parameter types, invokes it with Client, and casts the result to the declared Task
 * type. Two AutotekaReportResultAsync overloads are told apart only by their Type arrays.
 * CheckCarHistoryAsync has both a public and an explicit interface version that send the same
 * request.
 */
#pragma warning disable
namespace Refit.Implementation
{
    using System;
    using System.Net.Http;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    internal static partial class GeneratedGalralio_Core
    {
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    /// <inheritdoc />
    private partial class GalralioCoreServicesHttpApiICheckApi
        : global::Galralio.Core.Services.Http.Api.ICheckApi
    {
        /// <inheritdoc />
        public HttpClient Client { get; }
        /// <summary>
        /// Readonly and assigned only in the constructor; every method below asks it for a request
        /// function.
        /// </summary>
        readonly IRequestBuilder requestBuilder;

        /// <inheritdoc />
        public GalralioCoreServicesHttpApiICheckApi(HttpClient client, IRequestBuilder requestBuilder)
        {
            // Stores both dependencies without checks, and every later call uses them as stored.
            Client = client;
            this.requestBuilder = requestBuilder;
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.GalralioCheckResponse> CheckCarHistoryAsync(global::Galralio.Core.Models.RestRequests.Check.CheckCarHistoryRequest data, CancellationToken ct)
        {
            // This public version is what callers using the class type reach; interface-typed
            // callers reach the explicit version at the end of the class.
            var arguments = new object[] { data, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.GalralioCheckResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckCarHistoryAsync", new Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.CheckCarHistoryRequest), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Check.AvtocodCheckModel>> AvtocodCheckAsync(global::Galralio.Core.Models.RestRequests.Check.AvtocodCheckRequest data, CancellationToken ct)
        {
            // Returns a BaseResponse wrapping an AvtocodCheckModel, unlike the plain
            // GalralioCheckResponse of the car history check.
            var arguments = new object[] { data, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.BaseResponse<global::Galralio.Core.Models.RestResponses.Check.AvtocodCheckModel>>)requestBuilder.BuildRestResultFuncForMethod("AvtocodCheckAsync", new Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.AvtocodCheckRequest), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.CheckCommonModel[]> GetAllHistoryAsync(IEnumerable<global::Galralio.Core.Enums.ChecksType> checkTypes, CancellationToken ct)
        {
            // The enumerable of check types is passed as a single argument, and
            // typeof(IEnumerable<ChecksType>) must match the declared parameter type exactly for
            // the lookup to succeed.
            var arguments = new object[] { checkTypes, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.CheckCommonModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetAllHistoryAsync", new Type[] { typeof(IEnumerable<global::Galralio.Core.Enums.ChecksType>), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.ViewModels.Checks.Advert.AdvertResultItemViewModel[]> GetHistoryChecksAsync(IEnumerable<global::Galralio.Core.Enums.ChecksType> checkTypes, CancellationToken ct)
        {
            // Takes the same inputs as GetAllHistoryAsync, but the name string routes it to a
            // different interface method that returns view models.
            var arguments = new object[] { checkTypes, ct };
            return (Task<global::Galralio.Core.ViewModels.Checks.Advert.AdvertResultItemViewModel[]>)requestBuilder.BuildRestResultFuncForMethod("GetHistoryChecksAsync", new Type[] { typeof(IEnumerable<global::Galralio.Core.Enums.ChecksType>), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem> AutotekaReportResultAsync(int id, CancellationToken ct)
        {
            // This overload's Type array {int, CancellationToken} selects the two-argument
            // interface method.
            var arguments = new object[] { id, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem>)requestBuilder.BuildRestResultFuncForMethod("AutotekaReportResultAsync", new Type[] { typeof(int), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem> AutotekaReportResultAsync(int id, string share, CancellationToken ct)
        {
            // Adding typeof(string) selects the three-argument overload; for example, (5, "x", ct)
            // gives {5, "x", ct} with types {int, string, CancellationToken}.
            var arguments = new object[] { id, share, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem>)requestBuilder.BuildRestResultFuncForMethod("AutotekaReportResultAsync", new Type[] { typeof(int), typeof(string), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem> AutotekaReportAsync(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest data, CancellationToken ct)
        {
            // The full report and the two previews below all take an AutotekaCheckRequest, and the
            // name string decides which endpoint is used.
            var arguments = new object[] { data, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaHistoryModelItem>)requestBuilder.BuildRestResultFuncForMethod("AutotekaReportAsync", new Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaPreviewResponse> AutotekaPreviewAsync(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest data, CancellationToken ct)
        {
            // Shares the request type and return type with the feed preview below, so the name
            // string is the only thing separating the two.
            var arguments = new object[] { data, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaPreviewResponse>)requestBuilder.BuildRestResultFuncForMethod("AutotekaPreviewAsync", new Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaPreviewResponse> AutotekaFeedPreviewAsync(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest data, CancellationToken ct)
        {
            // Feed preview variant; it returns the same AutotekaPreviewResponse type as
            // AutotekaPreviewAsync.
            var arguments = new object[] { data, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaPreviewResponse>)requestBuilder.BuildRestResultFuncForMethod("AutotekaFeedPreviewAsync", new Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.AutotekaCheckRequest), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.GetAutotekaFeedResponse> GetAutotekaFeedShortInfoAsync(int advertCarId, CancellationToken ct)
        {
            // The int advertCarId is boxed into the array alongside the token.
            var arguments = new object[] { advertCarId, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.GetAutotekaFeedResponse>)requestBuilder.BuildRestResultFuncForMethod("GetAutotekaFeedShortInfoAsync", new Type[] { typeof(int), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaStartPageModel> AutotekaStartPageAsync(CancellationToken ct)
        {
            // Only the token is passed, so the request carries no caller data beyond what the
            // interface attributes add.
            var arguments = new object[] { ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.AutotekaStartPageModel>)requestBuilder.BuildRestResultFuncForMethod("AutotekaStartPageAsync", new Type[] { typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<string> ShareAutotekaAsync(int id, CancellationToken ct)
        {
            // The result is read as a plain string rather than a model object.
            var arguments = new object[] { id, ct };
            return (Task<string>)requestBuilder.BuildRestResultFuncForMethod("ShareAutotekaAsync", new Type[] { typeof(int), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.Dto.ReviewDto> GetReview(int id, CancellationToken ct)
        {
            // The name string carries no Async suffix, and it must match the interface method name
            // exactly as written.
            var arguments = new object[] { id, ct };
            return (Task<global::Galralio.Core.Models.Dto.ReviewDto>)requestBuilder.BuildRestResultFuncForMethod("GetReview", new Type[] { typeof(int), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        public Task SaveReview(global::Galralio.Core.Models.Dto.ReviewDto review, CancellationToken ct)
        {
            // The review object is passed whole, and a plain Task result means no response body is
            // converted.
            var arguments = new object[] { review, ct };
            return (Task)requestBuilder.BuildRestResultFuncForMethod("SaveReview", new Type[] { typeof(global::Galralio.Core.Models.Dto.ReviewDto), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::Galralio.Core.Models.RestResponses.Check.GalralioCheckResponse> global::Galralio.Core.Services.Http.Api.ICheckApi.CheckCarHistoryAsync(global::Galralio.Core.Models.RestRequests.Check.CheckCarHistoryRequest data, CancellationToken ct)
        {
            // This explicit interface version builds exactly the same request as the public
            // CheckCarHistoryAsync above, so the two must be kept in step.
            var arguments = new object[] { data, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.Check.GalralioCheckResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckCarHistoryAsync", new Type[] { typeof(global::Galralio.Core.Models.RestRequests.Check.CheckCarHistoryRequest), typeof(CancellationToken)})(Client, arguments);
        }
    }
    }
}
#pragma warning restore
