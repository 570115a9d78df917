/*
 * Routes the story call through Refit's request builder, which resolves a function by method name
 * and parameter types; that function runs with the class's HTTP client and the argument array, and
 * its result is cast to the awaited task type.
 */
#pragma warning disable
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.Json;
using System.Threading;
using System.Runtime.CompilerServices;
using Refit;
namespace Refit.Implementation
{
    using global::Galralio.Core.Services.Http.Api;
    using global::Galralio.Core.Models.RestResponses.InAppCommunication;

    internal static partial class GeneratedGalralio_Core
    {
        partial class GalralioCoreServicesHttpApiIStoryApi 
            : IStoryApi
        {
            Task<InAppCommunicationModel[]?> global::Galralio.Core.Services.Http.Api.IStoryApi.GetStoryUnauthorizedAsync(CancellationToken ct)
            {
                var arguments = new object[] { ct };
                // The argument order must match the type array.
                return  (Task<InAppCommunicationModel[]?>) requestBuilder.BuildRestResultFuncForMethod("GetStoryUnauthorizedAsync", new Type[] { typeof(System.Threading.CancellationToken)                        })(Client, arguments);
            }
        }
    }
}
#pragma warning restore
