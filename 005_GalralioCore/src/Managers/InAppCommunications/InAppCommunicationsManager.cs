/*
 * Wraps the story endpoints of IStoryApi for in-app communications. Each method sends one call
 * through the inherited HttpService and then gates the outcome on CheckResponse. View and close
 * return only that check's boolean, while the two fetches return the result or null.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Services.Http.Api;

namespace Galralio.Core.Managers.InAppCommunications;

public class InAppCommunicationsManager(IStoryApi apiService) : BaseManager<IStoryApi>(apiService), IInAppCommunicationsManager
{
    public async Task<bool> ViewAsync(int id, CancellationToken cancellationToken = default)
    {
        // The lambda receives its own token from RequestAsync and hands that one to the API call,
        // while the caller's token goes to RequestAsync itself; every method here follows this
        // pattern.
        var response = await HttpService.RequestAsync(ctPolly => Api.ViewStoryAsync(id, ctPolly), cancellationToken);

        return CheckResponse(response, true);
    }

    public async Task<bool> CloseAsync(int id, CancellationToken cancellationToken = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.CloseStoryAsync(id, ctPolly), cancellationToken);

        return CheckResponse(response, true);
    }

    public async Task<InAppCommunicationModel> GetByIdAsync(int id, CancellationToken cancellationToken = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetStoryByIdAsync(id, ctPolly), cancellationToken);
        return CheckResponse(response) ? response?.Result : null;
    }

    public async Task<InAppCommunicationModel[]> GetUnauthorizedAsync(CancellationToken cancellationToken = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetStoryUnauthorizedAsync(ctPolly), cancellationToken);
        return CheckResponse(response) ? response?.Result : null;
    }
}
