/*
 * Turns a Polly DelegateResult, which holds either an HttpResponse or an exception, into a status
 * code and response text.
 */
using System.Net;
using System.Threading.Tasks;
using Galralio.Core.Models.Http;
using Polly;

namespace Galralio.Core.Services.UnAuthorization
{
    public interface IUnAuthorizationService
    {
        Task<(HttpStatusCode ResponseStatusCode, string ResponseText)> UnAuthorizeAsync(DelegateResult<HttpResponse> delegateResult);
    }
}
