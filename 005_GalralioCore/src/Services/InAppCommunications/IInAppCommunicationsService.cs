/*
 * Stores received in-app communications and marks one as viewed, or as closed when isClose is
 * true.
 */
using Galralio.Core.Models.RestResponses.InAppCommunication;

namespace Galralio.Core.Services.InAppCommunications
{
    public interface IInAppCommunicationsService
    {
        void Save(InAppCommunicationModel[] inAppCommunications);   
        void SetViewed(InAppCommunicationModel inAppCommunication, bool isClose = false);
    }
}
