/*
 * Refit contract for stories: two PUT actions that return nothing, and two GETs that return
 * InAppCommunicationModel data.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Common.Rest;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Refit;

namespace Galralio.Core.Services.Http.Api
{
    [ControllerPath("/Story")]
    public interface IStoryApi
    {
        /// <summary>
        /// The id fills the {id} route placeholder, so ViewStoryAsync(7) targets /View/7.
        /// </summary>
        [Put("/View/{id}")]
        Task ViewStoryAsync(int id, CancellationToken cancellationToken);
        
        [Put("/Close/{id}")]
        Task CloseStoryAsync(int id, CancellationToken cancellationToken);
        
        [Get("/{id}")]
        Task<InAppCommunicationModel> GetStoryByIdAsync(int id, CancellationToken ct);
        
        [Get("/GetUnauthorized")]
        Task<InAppCommunicationModel[]> GetStoryUnauthorizedAsync(CancellationToken ct);
    }
}
