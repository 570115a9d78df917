/*
 * Plain HTTP service that passes the unauthorization service and only HttpStatusCode.Unauthorized
 * to its base.
 */
using Galralio.Core.Services.Http.Base;
using Galralio.Core.Services.UnAuthorization;
using System.Net;

namespace Galralio.Core.Services.Http
{
	public class HttpService : BaseHttpService
	{
		public HttpService(IUnAuthorizationService unAuthorizationService)
			: base(unAuthorizationService, HttpStatusCode.Unauthorized)
		{
		}
	}
}
