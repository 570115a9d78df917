/*
 * Sends one numeric account id, wrapped in a SetDorviraIdDto, through the inherited HttpService
 * and reports the outcome as a boolean. The inherited CheckResponse is the only thing that decides
 * the result: the caller gets true when it accepts the response and false otherwise.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.EcoOffer;
using Galralio.Core.Services.Http.Api;

namespace Galralio.Core.Managers.EcoOffer;

/// <summary>
/// Links the user's classifieds-site account id through IDorviraOfferApi for the special-offer
/// feature.
/// </summary>
public class EcoOfferManager: 
    BaseManager<IDorviraOfferApi>, 
    IEcoOfferManager
{
    public EcoOfferManager(IDorviraOfferApi apiService) : base(apiService)
    {
    }

    public async Task<bool> SetDorviraId(long dorviraId, CancellationToken cancellationToken = default)
    {
        var dorviraIdDto = new SetDorviraIdDto
                         {
                             DorviraUserId = dorviraId
                         };
        
        // The API call is handed over as a delegate, so RequestAsync controls when it runs and
        // which token it receives; the caller's token is passed separately.
        var response =
            await HttpService.RequestAsync(
                ct:cancellationToken,
                operation: ctPolly =>
                          Api.SetDorviraId(
                              data: dorviraIdDto,
                              ct: ctPolly));
        
        // Any response that CheckResponse rejects ends as false, and no error detail reaches the
        // caller.
        if (!CheckResponse(response))
            return false;

        return true;
    }
}
