/*
 * Runs HTTP operations through a stack of Polly policies that turn exceptions into HttpResponse
 * values instead of letting them reach the caller. Both public RequestAsync overloads wrap the
 * caller's delegate so it yields an HttpResponse, then pass it to the private RequestAsync. That
 * method checks network access, builds one of three policy arrays chosen by RetryPolicyTypes, and
 * wraps them outermost-first. The innermost unauthorized and bad-request policies act first on a
 * thrown ApiException, then any retry policy, then the timeout, with the two fallbacks as the last
 * catch. DownloadFileAsync stands apart and uses no policies.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Rest;
using Galralio.Core.Enums;
using Galralio.Core.Models.Http;
using Galralio.Core.Services.Http.Interfaces;
using Galralio.Core.Services.UnAuthorization;
using Polly;
using Refit;
using Serilog;

namespace Galralio.Core.Services.Http.Base;

public abstract class BaseHttpService : IHttpService
{
    protected readonly ILogger logger;
    private readonly IUnAuthorizationService _unAuthorizationService;
    /// <summary>
    /// Filled from the constructor's params array; when none are passed it is empty, so
    /// CreateUnAuthorizedPolicy's filter never matches and that policy never fires.
    /// </summary>
    private readonly HttpStatusCode[] _unauthorizedStatusCodes;
    /// <summary>
    /// Only CreateRetryPolicy consults this list; a matching ApiException is re-run rather than
    /// turned into a result.
    /// </summary>
    private readonly HttpStatusCode[] _httpStatusCodesWorthRetrying =
    [
        HttpStatusCode.RequestTimeout, // 408
        HttpStatusCode.InternalServerError, // 500
        HttpStatusCode.BadGateway, // 502
        HttpStatusCode.ServiceUnavailable, // 503
        HttpStatusCode.GatewayTimeout, // 504
        HttpStatusCode.TooManyRequests 
    ];

    /// <summary>
    /// Used whenever a caller passes no timeout; it bounds all attempts together, because the
    /// timeout policy wraps the retry policy.
    /// </summary>
    public TimeSpan DefaultTimeout { get; } = TimeSpan.FromSeconds(30);

    protected BaseHttpService(
        IUnAuthorizationService unAuthorizationService,
        params HttpStatusCode[] unauthorizedStatusCodes)
    {
        // Logger() is an extension called on this, so the logger is obtained for the concrete
        // derived instance.
        logger = this.Logger();
        _unAuthorizationService = unAuthorizationService;
        _unauthorizedStatusCodes = unauthorizedStatusCodes;
    }

    public Task<HttpResponse<TData>> RequestAsync<TData>(
        Func<CancellationToken, Task<TData>> operation,
        CancellationToken ct = default,
        TimeSpan? ts = default,
        RetryPolicyTypes retryPolicy = RetryPolicyTypes.DefaultRetry) where TData : class
    {
        // Successful data is wrapped with false as the second argument, while the Unit overload
        // below passes true.
        async Task<HttpResponse<TData>> ExecuteOperation(CancellationToken cancellationToken) =>
            new HttpResponse<TData>(await operation(cancellationToken), false);

        // The private overload takes the timeout before the token, the reverse of this public
        // signature.
        return RequestAsync(ExecuteOperation, ts, ct, retryPolicy);
    }

    public Task<HttpResponse<Unit>> RequestAsync(
        Func<CancellationToken, Task> operation,
        CancellationToken ct = default,
        TimeSpan? ts = default,
        RetryPolicyTypes retryPolicy = RetryPolicyTypes.DefaultRetry)
    {
        async Task<HttpResponse<Unit>> ExecuteOperation(CancellationToken cancellationToken)
        {
            await operation(cancellationToken);
            return new HttpResponse<Unit>(Unit.Default, true);
        }

        return RequestAsync(ExecuteOperation, ts, ct, retryPolicy);
    }

    /// <summary>
    /// Runs a blocking WebClient download on the thread pool and buffers the whole body in memory;
    /// the token only stops the work if it is cancelled before the task starts, and none of the
    /// retry or fallback policies apply here.
    /// </summary>
    public Task<Stream> DownloadFileAsync(string url, CancellationToken ct = default)
    {
        return Task.Run<Stream>(() =>
        {
            using var wc = new WebClient();
            return new MemoryStream(wc.DownloadData(url));
        }, ct);
    }

    private Task<HttpResponse<TData>> RequestAsync<TData>(
        Func<CancellationToken, Task<HttpResponse<TData>>> operation,
        TimeSpan? timeout,
        CancellationToken cancellationToken = default,
        RetryPolicyTypes retryPolicy = RetryPolicyTypes.DefaultRetry)
    {
        // Without internet access no policy is built and the operation is never invoked; a
        // completed GatewayTimeout response asking the user to check the connection is returned at
        // once.
        if (HProvider.Shared.NetworkAccess != HNetworkAccess.Internet)
        {
            return Task.FromResult(new HttpResponse<TData>(
                errorCode: HttpStatusCode.GatewayTimeout,
                error: "Проверьте соединение с интернетом. Интернет отсутствует либо соединение слишком медленное"));
        }

        var effectiveTimeout = timeout ?? DefaultTimeout;
        // Unknown enum values fall back to the default policy set.
        IAsyncPolicy<HttpResponse<TData>>[] policies = retryPolicy switch
        {
            RetryPolicyTypes.DefaultRetry => CreateDefaultPolicies<TData>(effectiveTimeout),
            RetryPolicyTypes.NoRetry => CreatePoliciesWithOutRetry<TData>(effectiveTimeout),
            RetryPolicyTypes.RetryOnSocketExceptions => CreateSocketErrorRetryPolicies<TData>(effectiveTimeout),
            _ => CreateDefaultPolicies<TData>(effectiveTimeout)
        };
        // WrapAsync treats the first array element as the outermost policy, so the order inside
        // each Create*Policies array decides which policy sees an exception first.
        IAsyncPolicy<HttpResponse<TData>> policyWrap = Policy.WrapAsync(policies);
        return policyWrap.ExecuteAsync(operation, cancellationToken);
    }

    private AsyncPolicy<HttpResponse<TData>>[] CreateDefaultPolicies<TData>(TimeSpan timeout)
    {
        // Outermost to innermost: catch-all fallback, connection fallback, timeout, general retry,
        // bad request, unauthorized.
        return [
            CreateFallbackPolicy<TData>(),
            CreateConnectionFallbackPolicy<TData>(),
            CreateTimeOutPolicy<TData>(timeout),
            CreateRetryPolicy<TData>(),
            CreateOnBadRequestPolicy<TData>(),
            CreateUnAuthorizedPolicy<TData>()
        ];
    }

    /// <summary>
    /// Same order as the default set, but the retry step only re-runs socket failures.
    /// </summary>
    private AsyncPolicy<HttpResponse<TData>>[] CreateSocketErrorRetryPolicies<TData>(TimeSpan timeout)
    {
        return [
            CreateFallbackPolicy<TData>(),
            CreateConnectionFallbackPolicy<TData>(),
            CreateTimeOutPolicy<TData>(timeout),
            CreateSocketErrorRetryPolicy<TData>(),
            CreateOnBadRequestPolicy<TData>(),
            CreateUnAuthorizedPolicy<TData>()
        ];
    }

    /// <summary>
    /// Without a retry layer, any exception not turned into a result by the inner policies goes
    /// straight to the timeout and fallback layers.
    /// </summary>
    private AsyncPolicy<HttpResponse<TData>>[] CreatePoliciesWithOutRetry<TData>(TimeSpan timeout)
    {
        return [
            CreateFallbackPolicy<TData>(),
            CreateConnectionFallbackPolicy<TData>(),
            CreateTimeOutPolicy<TData>(timeout),
            CreateOnBadRequestPolicy<TData>(),
            CreateUnAuthorizedPolicy<TData>()
        ];
    }

    protected virtual Polly.Timeout.AsyncTimeoutPolicy<HttpResponse<TData>> CreateTimeOutPolicy<TData>(TimeSpan timeout)
    {
        // Seconds are truncated by the int cast, e.g. 2.9 s becomes 2 s. The optimistic strategy
        // depends on the operation honouring the token it receives. On expiry Polly throws
        // TimeoutRejectedException, which the connection fallback turns into a GatewayTimeout
        // response.
        return Policy.TimeoutAsync<HttpResponse<TData>>(
            (int)timeout.TotalSeconds,
            Polly.Timeout.TimeoutStrategy.Optimistic,
            (_, _, _) => Task.FromResult(new HttpResponse(
                errorCode: HttpStatusCode.RequestTimeout,
                error: null))
        );
    }

    protected virtual AsyncPolicy<HttpResponse<TData>> CreateRetryPolicy<TData>()
    {
        // Handles exceptions only, never result values, so 400 and unauthorized failures already
        // turned into responses by the inner policies are not retried. retryCount 2 gives at most
        // three attempts, one second apart.
        return Policy<HttpResponse<TData>>
            .Handle<Exception>(ex => ex.InnerException is SocketException)
            .Or<HttpRequestException>()
            .Or<ApiException>(ex => _httpStatusCodesWorthRetrying.Contains(ex.StatusCode))
            .Or<TaskCanceledException>()
            .WaitAndRetryAsync(
                retryCount: 2,
                sleepDurationProvider: attempt => TimeSpan.FromSeconds(1),
                onRetry: (ex, span) => { logger.Debug($"(retry policy): {span}"); });
    }

    protected virtual AsyncPolicy<HttpResponse<TData>> CreateConnectionFallbackPolicy<TData>()
    {
        // Handles socket failures, 408 and 504 ApiExceptions, and both kinds of timeout exception.
        // A 408 is retried first under the default set and reaches this policy only after the
        // retries run out.
        return Policy<HttpResponse<TData>>
            .Handle<Exception>(ex => ex.InnerException is SocketException)
            .Or<ApiException>((ex) => ex.StatusCode switch
            {
                HttpStatusCode.GatewayTimeout or
                    HttpStatusCode.RequestTimeout => true,
                _ => false,
            })
            .Or<TimeoutException>()
            .Or<Polly.Timeout.TimeoutRejectedException>()
            .FallbackAsync(
                fallbackAction: ct =>
                    Task.FromResult(new HttpResponse<TData>(HttpStatusCode.GatewayTimeout,
                        "Проверьте соединение с интернетом. Интернет отсутствует либо соединение слишком медленное")),
                onFallbackAsync: e =>
                {
                    logger.Error(e.Exception, "(timeout fallback policy)");
                    return Task.FromResult(true);
                }
            );
    }

    /// <summary>
    /// The two captured locals are written by onFallbackAsync and read afterwards by
    /// fallbackAction, since Polly runs the callback before the action. Each request builds new
    /// policies, so this state is not shared between calls.
    /// </summary>
    protected virtual AsyncPolicy<HttpResponse<TData>> CreateFallbackPolicy<TData>()
    {
        HttpStatusCode? statusCode = null;
        var errorMessage = "";
        return Policy<HttpResponse<TData>>
            .Handle<Exception>()
            .FallbackAsync(
                fallbackAction: ct =>
                    Task.FromResult(new HttpResponse<TData>(statusCode,
                        !string.IsNullOrEmpty(errorMessage) ? errorMessage : "Network Error")),
                onFallbackAsync: delegateResult =>
                {
                    logger.Error(delegateResult.Exception, "(fallback policy)");
                    (errorMessage, statusCode) = OnFallbackFallbackPolicy(delegateResult);
                    return Task.FromResult(true);
                });
    }

    protected virtual (string message, HttpStatusCode? code) OnFallbackFallbackPolicy<T>(
        DelegateResult<HttpResponse<T>> delegateResult)
    {
        HttpStatusCode? statusCode = null;
        var errorMessage = "";
        // Only RestException carries a status code and display text; any other exception returns
        // the empty pair.
        if (delegateResult.Exception is not RestException ex)
        {
            return (errorMessage, statusCode);
        }

        var defaultErrorDisplayMessage = ex.DisplayMessage;
        statusCode = ex.StatusCode;
        // Four status codes get fixed Russian texts; every other code uses the exception's own
        // DisplayMessage.
        errorMessage = ex.StatusCode switch
        {
            HttpStatusCode.Unauthorized => "Ошибка авторизации",
            HttpStatusCode.Forbidden => "Доступ запрещен",
            HttpStatusCode.ServiceUnavailable => "Сервис временно недоступен",
            HttpStatusCode.TooManyRequests => "Слишком много запросов",
            _ => defaultErrorDisplayMessage
        };
        return (errorMessage, statusCode);
    }

    /// <summary>
    /// Filters on ApiException with status 400 only. If the exception is not a RestException, the
    /// code stays null and the text becomes "Bad Request".
    /// </summary>
    protected virtual AsyncPolicy<HttpResponse<TData>> CreateOnBadRequestPolicy<TData>()
    {
        HttpStatusCode? statusCode = null;
        string? errorMessage = null;
        ErrorTypes? errorType = null;
        return Policy<HttpResponse<TData>>
            .Handle<ApiException>(ex => ex.StatusCode == HttpStatusCode.BadRequest)
            .FallbackAsync(
                fallbackAction: ct => Task.FromResult(new HttpResponse<TData>(
                    errorCode: statusCode,
                    error: !string.IsNullOrEmpty(errorMessage) ? errorMessage : "Bad Request")
                {
                    ErrorType = errorType
                }),
                onFallbackAsync: e =>
                {
                    logger.Error(e.Exception, "(bad request policy)");
                    if (e.Exception is RestException restException)
                    {
                        statusCode = restException?.StatusCode;
                        errorMessage = restException?.DisplayMessage;
                    }

                    // ErrorType is read only from the DefaultRestException subtype; other 400
                    // errors leave it null on the response.
                    if (e.Exception is RestException.DefaultRestException defaultRestException)
                    {
                        errorType = defaultRestException.Error?.ErrorType;
                    }

                    return Task.FromResult(true);
                });
    }

    /// <summary>
    /// Asks the unauthorization service how to react and maps its answer into the response returned
    /// to the caller.
    /// </summary>
    protected virtual AsyncPolicy<HttpResponse<TData>> CreateUnAuthorizedPolicy<TData>()
    {
        HttpStatusCode? statusCode = null;
        string? errorMessage = null;
        return Policy<HttpResponse<TData>>
            .Handle<ApiException>(ex => _unauthorizedStatusCodes.Contains(ex.StatusCode))
            .FallbackAsync(
                fallbackAction: ct =>
                {
                    // An OK answer from UnAuthorizeAsync becomes a TaskCanceledException. Under
                    // the default set the retry policy handles it and re-runs the operation. Under
                    // the other sets the outer catch-all fallback turns it into a null-code
                    // "Network Error" response.
                    if (statusCode == HttpStatusCode.OK)
                    {
                        throw new TaskCanceledException();
                    }

                    return Task.FromResult(new HttpResponse<TData>(
                        errorCode: statusCode,
                        error: !string.IsNullOrEmpty(errorMessage) ? errorMessage : "Unauthorized Error"));
                },
                onFallbackAsync: async e =>
                {
                    logger.Error(e.Exception, "(unauthorized policy)");
                    var delegateResult =
                        new DelegateResult<HttpResponse>(e.Exception);
                    var (retryStatusCode, message) = await _unAuthorizationService.UnAuthorizeAsync(delegateResult);
                    statusCode = retryStatusCode;
                    errorMessage = message;
                });
    }


    /// <summary>
    /// Matches only exceptions whose InnerException is a SocketException. HttpRequestException,
    /// ApiException status codes and cancellations pass through unretried to the timeout and
    /// fallback layers.
    /// </summary>
    private AsyncPolicy<HttpResponse<TData>> CreateSocketErrorRetryPolicy<TData>()
    {
        return Policy<HttpResponse<TData>>
            .Handle<Exception>(ex => ex.InnerException is SocketException)
            .WaitAndRetryAsync(
                retryCount: 2,
                sleepDurationProvider: attempt => TimeSpan.FromSeconds(1),
                onRetry: (ex, span) => { logger.Debug($"(retry policy): {span}"); });
    }
}
