/*
 * Fetches an in-app communication for a navigation URI whose path contains "stories" and carries
 * an id, resolving the manager from the shared container on each call. Every unmatched case,
 * including a null parameter or an unresolved manager, returns null.
 */
using System.Threading.Tasks;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation.Parameters;

namespace Galralio.Helpers
{
    public static class InAppCommunicationsHelper
    {
        public static async Task<InAppCommunicationModel> GetInAppCommunicationByIdAsync(
            UriNavigationParameter param)
        {
            if (param is null)
            {
                return default;
            }

            // Both conditions must hold: a stories path without an id, or an id on any other path,
            // returns null.
            if (!(param.UriPath.Contains("stories") && param.IdFromUriPath.HasValue))
            {
                return default;
            }

            var manager = BaseCompositionRoot.Container
                .Resolve<Core.Managers.InAppCommunications.IInAppCommunicationsManager>();

            if (manager is null)
            {
                return default;
            }

            // The id is cast to int before the manager lookup.
            return await manager.GetByIdAsync((int)param.IdFromUriPath.Value);
        }
    }
}
