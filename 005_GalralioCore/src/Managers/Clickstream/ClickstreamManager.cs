/*
 * Sends a batch of clickstream events to the clickstream API through the HTTP service inherited
 * from BaseManager, and reports the outcome only as a bool.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Services.Http;
using Galralio.Core.Services.Http.Api;
using Galralio.Core.Services.Http.Interfaces;
using Dorvira.Clickstream.Client;

namespace Galralio.Core.Managers.Clickstream
{
    public class ClickstreamManager : BaseManager<IClickstreamApi, IClickstreamHttpService>, IClickstreamManager
    {
        public ClickstreamManager(IClickstreamApi clickStreamApi)
            : base(clickStreamApi)
        { }

        public async Task<bool> SendAsync(IClickstreamDictionary[] events, CancellationToken cancellationToken = default)
        {
            // The whole events array goes into one ClickstreamEventDto, so the batch is one
            // request. The lambda uses the token HttpService hands it, not cancellationToken
            // directly.
            var response = await HttpService.RequestAsync(ctPolly => Api.SendAsync(new ClickstreamEventDto(events), ctPolly), cancellationToken);
            return CheckResponse(response, false);
        }
    }
}
