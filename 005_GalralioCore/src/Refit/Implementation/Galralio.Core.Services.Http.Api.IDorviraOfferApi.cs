/*
 * Implements the offer API's single SetDorviraId request through the Refit request builder. A
 * public method and an explicit interface method each box the DTO and token, look up the
 * SetDorviraId function by name and parameter types, and run it with the client stored by the
 * constructor.
 */
#pragma warning disable
namespace Refit.Implementation
{
    using System;
    using System.Net.Http;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;

    internal static partial class GeneratedGalralio_Core
    {
    /// <summary>
    /// These attributes exclude the class from coverage, make the debugger step over it, and hide
    /// it from editor completion.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    /// <inheritdoc />
    private class GalralioCoreServicesHttpApiIDorviraOfferApi
        : global::Galralio.Core.Services.Http.Api.IDorviraOfferApi
    {
        /// <inheritdoc />
        public HttpClient Client { get; }
        /// <summary>
        /// Assigned once in the constructor and shared by both versions of SetDorviraId.
        /// </summary>
        readonly IRequestBuilder requestBuilder;

        /// <inheritdoc />
        public GalralioCoreServicesHttpApiIDorviraOfferApi(HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            this.requestBuilder = requestBuilder;
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.BaseResponse> SetDorviraId(global::Galralio.Core.Models.Dto.EcoOffer.SetDorviraIdDto data, CancellationToken ct)
        {
            // SetDorviraIdDto is passed as a whole object, and how it is serialized is decided by
            // the interface attributes.
            var arguments = new object[] { data, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SetDorviraId", new Type[] { typeof(global::Galralio.Core.Models.Dto.EcoOffer.SetDorviraIdDto), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::Galralio.Core.Models.RestResponses.BaseResponse> global::Galralio.Core.Services.Http.Api.IDorviraOfferApi.SetDorviraId(global::Galralio.Core.Models.Dto.EcoOffer.SetDorviraIdDto data, CancellationToken ct)
        {
            // Reached by callers that hold IDorviraOfferApi; it must stay identical to the public
            // version above so both paths send the same request.
            var arguments = new object[] { data, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.BaseResponse>)requestBuilder.BuildRestResultFuncForMethod("SetDorviraId", new Type[] { typeof(global::Galralio.Core.Models.Dto.EcoOffer.SetDorviraIdDto), typeof(CancellationToken)})(Client, arguments);
        }
    }
    }
}
#pragma warning restore
