/*
 * Handles an unauthorized result from a Polly policy: it logs the failure, works out the status
 * code and message to return, and decides whether to log the user out. A RestException gives its
 * own status and display message, and the user is logged out only when the failing request's URI
 * maps to the default Galralio client. Any other outcome returns Unauthorized with a null message
 * and always logs the user out.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Rest;
using Galralio.Core.Managers.HttpClient;
using Galralio.Core.Models.Http;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Settings;
using Polly;
using Serilog;

namespace Galralio.Core.Services.UnAuthorization;

public class UnAuthorizationService : IUnAuthorizationService
{
    private readonly IAuthorizationService _authorizationService;
    private readonly IHttpClientManager _httpClientManager;
    private readonly ILogger _logger;
    private readonly SemaphoreSlim _semaphore = new(1, 1);
    private readonly ISettingsService _settingsService;

    public UnAuthorizationService(IHttpClientManager httpClientManager, IAuthorizationService authorizationService,
        ISettingsService settingsService)
    {
        _logger = this.Logger();
        _httpClientManager = httpClientManager;
        _authorizationService = authorizationService;
        _settingsService = settingsService;
    }

    public async Task<(HttpStatusCode ResponseStatusCode, string ResponseText)> UnAuthorizeAsync(
        DelegateResult<HttpResponse> delegateResult)
    {
        HttpStatusCode statusCode = HttpStatusCode.Unauthorized;
        string errorMessage = null;

        // Example: a RestException from a non-default client with status 403 returns (403, its
        // display message) and leaves the user logged in.
        if (delegateResult.Exception is RestException restException)
        {
            _logger.Error(restException,
                "(unauthorized policy) \n{RequestMessage} \n{DisplayMessage} \n{UserId}",
                restException.RequestMessage, restException.DisplayMessage,
                _settingsService.UserInfo?.UserId);
            statusCode = restException.StatusCode;
            errorMessage = restException.DisplayMessage;


            try
            {
                // Logout happens only when the failing request went through the Galralio client.
                // Rejections from other hosts are logged and returned without logging out.
                if (_httpClientManager.GetTypeHttpClientByRequest(restException.RequestMessage.RequestUri) ==
                    Enums.TypeHttpClient.Default) await GalralioUnAuthorizedAsync();
            }
            catch (Exception ex)
            {
                // If the URI cannot be classified, for instance because the request message is
                // null, the user is logged out anyway.
                _logger.Error(ex, nameof(UnAuthorizeAsync));
                await GalralioUnAuthorizedAsync();
            }
        }
        else
        {
            // Covers both a non-Rest exception and a result-only failure. The status stays
            // Unauthorized and the message stays null.
            _logger.Error(delegateResult.Exception, "(unauthorized policy) {Error}", delegateResult.Result?.Error);
            await GalralioUnAuthorizedAsync();
        }

        return (statusCode, errorMessage);
    }

    private Task GalralioUnAuthorizedAsync()
    {
        _logger.InformationEx("LogoutAsync - UnAuthorizedPolicy");
        return _authorizationService.LogoutAsync(false);
    }
}
