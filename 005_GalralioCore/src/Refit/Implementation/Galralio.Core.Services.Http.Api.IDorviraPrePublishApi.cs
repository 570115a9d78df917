/*
 * Implements the pre-publish API's GetConfiguratorInfoAsync, which takes an optional duration and
 * returns a ConfiguratorInfoResponse. A public version and an explicit interface version both use
 * the client and request builder stored by the constructor.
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
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    /// <inheritdoc />
    private class GalralioCoreServicesHttpApiIDorviraPrePublishApi
        : global::Galralio.Core.Services.Http.Api.IDorviraPrePublishApi
    {
        /// <inheritdoc />
        public HttpClient Client { get; }
        readonly IRequestBuilder requestBuilder;

        /// <inheritdoc />
        public GalralioCoreServicesHttpApiIDorviraPrePublishApi(HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            this.requestBuilder = requestBuilder;
        }

        /// <inheritdoc />
        public Task<global::Galralio.Core.Models.RestResponses.ConfiguratorInfoResponse> GetConfiguratorInfoAsync(int? duration, CancellationToken ct)
        {
            // A duration with no value is boxed as a null element, and typeof(int?) keeps the
            // lookup matched to the nullable parameter; for example, (null, ct) gives {null, ct}.
            var arguments = new object[] { duration, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.ConfiguratorInfoResponse>)requestBuilder.BuildRestResultFuncForMethod("GetConfiguratorInfoAsync", new Type[] { typeof(int?), typeof(CancellationToken)})(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::Galralio.Core.Models.RestResponses.ConfiguratorInfoResponse> global::Galralio.Core.Services.Http.Api.IDorviraPrePublishApi.GetConfiguratorInfoAsync(int? duration, CancellationToken ct)
        {
            // Callers typed as IDorviraPrePublishApi reach this version, which builds the same
            // request as the public method above.
            var arguments = new object[] { duration, ct };
            return (Task<global::Galralio.Core.Models.RestResponses.ConfiguratorInfoResponse>)requestBuilder.BuildRestResultFuncForMethod("GetConfiguratorInfoAsync", new Type[] { typeof(int?), typeof(CancellationToken)})(Client, arguments);
        }
    }
    }
}
#pragma warning restore
