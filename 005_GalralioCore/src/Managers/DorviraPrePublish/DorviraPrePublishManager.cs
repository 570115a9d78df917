/*
 * Requests configurator info from the pre-publish API, optionally for a duration, through the
 * shared HTTP request service. It returns the result, or null when the response check fails. The
 * attributed local function captures the duration and is run with the token the request service
 * supplies.
 */
using Dorvira.Clickstream;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Services.Http.Api;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.DorviraPrePublish
{
    /// <inheritdoc cref="IDorviraPrePublishManager"/>
    public class DorviraPrePublishManager : BaseManager<IDorviraPrePublishApi>, IDorviraPrePublishManager
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="api"></param>
        public DorviraPrePublishManager(IDorviraPrePublishApi api)
            : base(api)
        {

        }

        /// <inheritdoc />
        public async Task<ConfiguratorInfoResponse> GetConfiguratorInfoAsync(int? duration = null, CancellationToken ct = default)
        {
            [Dorvira.Clickstream.Clickstream(LogTarget.P, LogTarget.Mc, LogTarget.Cm)]
            async Task<ConfiguratorInfoResponse> Fn(CancellationToken ctPolly)
            {
                // A null duration is passed through to the API unchanged.
                return await Api.GetConfiguratorInfoAsync(duration, ctPolly);
            }

            var httpResult = await HttpService.RequestAsync(Fn, ct);

            // Unlike the auction call, CheckResponse gets no second argument here.
            return CheckResponse(httpResult) ? httpResult.Result : null;
        }
    }
}
