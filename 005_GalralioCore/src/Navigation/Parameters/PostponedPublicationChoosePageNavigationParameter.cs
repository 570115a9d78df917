/*
 * Carries a region array, fixed in the constructor and stored by reference as given.
 */
using Galralio.Core.Models.RestResponses.Common;

namespace Galralio.Core.Navigation.Parameters
{
    public class PostponedPublicationChoosePageNavigationParameter : INavigationParameter
    {
        public PostponedPublicationChoosePageNavigationParameter(RegionItem[] regions)
        {
            Regions = regions;
        }

        public RegionItem[] Regions { get; }
    }
}
