/*
 * Fetches auction packages through the shared HTTP request service and returns them, or null when
 * the response check fails. The API call sits in an attributed local function that is handed to
 * the request service, which supplies the cancellation token it runs with.
 */
using Dorvira.Clickstream;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Auction;
using Galralio.Core.Services.Http.Api;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.Auction
{
    /// <inheritdoc cref="IAuctionManager"/>
    public class AuctionManager : BaseManager<IAuctionApi>, IAuctionManager
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="auctionApi"></param>
        public AuctionManager(IAuctionApi auctionApi)
            : base(auctionApi)
        {

        }

        /// <inheritdoc />
        public async Task<PackagesResponse> GetPackagesAsync(CancellationToken cancellationToken = default)
        {
            [Dorvira.Clickstream.Clickstream(LogTarget.P, LogTarget.Mc, LogTarget.Cm)]
            async Task<PackagesResponse> Fn(CancellationToken ct)
            {
                return await Api.GetPackagesAsync(ct);
            }

            var httpResult = await HttpService.RequestAsync(Fn, cancellationToken);

            // CheckResponse gets true as a second argument here, unlike the pre-publish call. A
            // false check returns null instead of the result.
            return CheckResponse(httpResult, true) ? httpResult.Result : null;
        }
    }
}
