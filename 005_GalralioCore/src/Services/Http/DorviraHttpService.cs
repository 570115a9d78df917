/*
 * Specializes BaseHttpService by passing 401 and 403 to the base constructor and by overriding two
 * policy factories, which turn failures into HttpResponse values instead of exceptions. Each
 * factory builds a Polly fallback policy. Its onFallbackAsync delegate fills captured locals, and
 * its fallbackAction then reads those locals to build the response.
 */
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.Http;
using Galralio.Core.Services.UnAuthorization;
using Polly;
using Polly.Fallback;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Galralio.Core.Services.Http
{
    public class DorviraHttpService : Base.BaseHttpService, Interfaces.IDorviraHttpService
	{
		public DorviraHttpService(IUnAuthorizationService unAuthorizationService)
			: base(unAuthorizationService, HttpStatusCode.Unauthorized, HttpStatusCode.Forbidden)
		{
		}

		protected override AsyncPolicy<HttpResponse<TData>> CreateFallbackPolicy<TData>()
		{
			// Both delegates below capture these locals. Polly runs onFallbackAsync before
			// fallbackAction, so the returned response carries the values the handler stored.
			HttpStatusCode? statusCode = null;
			string errorMessage = "";
			TData data = default(TData);

			return Policy<HttpResponse<TData>>.Handle<Exception>().FallbackAsync(
				fallbackAction: ct => Task.FromResult(new HttpResponse<TData>(data, statusCode,
						string.IsNullOrEmpty(errorMessage) ? "Network Error" : errorMessage)),
				onFallbackAsync: async delegateResult =>
				{
					logger.Error(delegateResult.Exception, "(fallback policy)");
					(errorMessage, statusCode) = OnFallbackFallbackPolicy(delegateResult);
					// A 500 carried by a RestException also yields the error body, read as TData
					// and returned beside the status and message.
					if (statusCode == HttpStatusCode.InternalServerError)
					{
						if (delegateResult.Exception is RestException ex)
						{
							data = await ex.GetContentAsAsync<TData>();
						}
					}
				});
		}

		protected override AsyncPolicy<HttpResponse<TData>> CreateOnBadRequestPolicy<TData>()
		{
			HttpStatusCode? statusCode = null;
			string errorMessage = null;
			TData data = default(TData);

			// Only ApiExceptions with status 400 are handled, and other exceptions pass through.
			// If no message was captured, the response says "Bad Request".
			return Policy<HttpResponse<TData>>
				.Handle<ApiException>(ex => ex.StatusCode == HttpStatusCode.BadRequest)
				.FallbackAsync(fallbackAction: ct => Task.FromResult(new HttpResponse<TData>(data,
						statusCode, string.IsNullOrEmpty(errorMessage) ? "Bad Request" : errorMessage)),
				onFallbackAsync: async e =>
				{
					logger.Error(e.Exception, "(bad request policy)");

					if (e.Exception is RestException restException)
					{
						statusCode = restException.StatusCode;
						errorMessage = restException.DisplayMessage;
						data = await restException.GetContentAsAsync<TData>();
					}
				});
		}
	}
}
