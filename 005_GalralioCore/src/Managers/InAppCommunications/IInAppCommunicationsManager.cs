/*
 * Declares calls for in-app communications: marking one as viewed or closed by id, fetching one by
 * id as a nullable model, and getting the array returned by GetUnauthorizedAsync, which takes no
 * id.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.InAppCommunication;

namespace Galralio.Core.Managers.InAppCommunications
{
    public interface IInAppCommunicationsManager
    {
        Task<bool> ViewAsync(int id, CancellationToken cancellationToken = default);

        Task<bool> CloseAsync(int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// The model is nullable, so a null result must be handled before use.
        /// </summary>
        Task<InAppCommunicationModel?> GetByIdAsync(int id, CancellationToken cancellationToken = default);

        Task<InAppCommunicationModel[]> GetUnauthorizedAsync(CancellationToken cancellationToken = default);
    }
}
