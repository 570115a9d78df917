/*
 * Implements the auction API, whose single request fetches a PackagesResponse through the Refit
 * request builder. GetPackagesAsync exists as a public method and as an explicit interface method,
 * and both build the same call from the same client and builder that the constructor stores.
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
    /// These attributes keep the class out of code coverage, make the debugger step over it, and
    /// hide it from editor completion lists.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    /// <inheritdoc />
    private class GalralioCoreServicesHttpApiIAuctionApi
        : global::Galralio.Core.Services.Http.Api.IAuctionApi
    {
        /// <inheritdoc />
        public HttpClient Client { get; }
        /// <summary>
        /// Set once by the constructor and never reassigned; every request method here depends on
        /// it.
        /// </summary>
        readonly IRequestBuilder requestBuilder;

        /// <inheritdoc />
        public GalralioCoreServicesHttpApiIAuctionApi(HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            this.requestBuilder = requestBuilder;
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.Auction.PackagesResponse> GetPackagesAsync(CancellationToken cancellationToken)
        {
            // Code holding the class type reaches this public method, while callers using
            // IAuctionApi reach the explicit one below; both produce identical requests, so any
            // change must be made in both.
            var arguments = new object[] { cancellationToken };
            return (Task<global::Galralio.Core.Models.RestResponses.Auction.PackagesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPackagesAsync", new Type[] { typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::Galralio.Core.Models.RestResponses.Auction.PackagesResponse> global::Galralio.Core.Services.Http.Api.IAuctionApi.GetPackagesAsync(CancellationToken cancellationToken)
        {
            var arguments = new object[] { cancellationToken };
            return (Task<global::Galralio.Core.Models.RestResponses.Auction.PackagesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPackagesAsync", new Type[] { typeof(CancellationToken)})(Client, arguments);
        }
    }
    }
}
#pragma warning restore
