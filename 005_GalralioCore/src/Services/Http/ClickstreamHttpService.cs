/*
 * Adds nothing to BaseHttpService; its constructor hands the unauthorization service to the base
 * without any status codes.
 */
using Galralio.Core.Services.Http.Base;
using Galralio.Core.Services.Http.Interfaces;
using Galralio.Core.Services.UnAuthorization;

namespace Galralio.Core.Services.Http
{
	public class ClickstreamHttpService : BaseHttpService, IClickstreamHttpService
	{
		public ClickstreamHttpService(IUnAuthorizationService unAuthorizationService)
			: base(unAuthorizationService)
		{
		}
	}
}
