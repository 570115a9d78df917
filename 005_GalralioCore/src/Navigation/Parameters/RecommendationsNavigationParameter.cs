/*
 * Carries car model items and a nullable flag; both getters are internal, so only code in the same
 * assembly can read them.
 */
using System.Collections.Generic;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Navigation.Parameters
{
    public class RecommendationsNavigationParameter : INavigationParameter
    {
        internal IEnumerable<CarModelDto> Items { get; }

        internal bool? UseImv { get; }

        public RecommendationsNavigationParameter(IEnumerable<CarModelDto> items, bool? useImv)
        {
            Items = items;
            UseImv = useImv;
        }
    }
}
