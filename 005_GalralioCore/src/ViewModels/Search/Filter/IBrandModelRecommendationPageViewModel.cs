using System.Collections.Generic;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Search.Filter
{
    /// <summary>
    /// A brand or model picker that shows recommended items (filled by ConstUtils.FillRecommendations).
    /// </summary>
    public interface IBrandModelRecommendationPageViewModel
    {
        IEnumerable<SelectableItemVm<RecommendedBrandsDto>> Recommendations { get; set; }
    }
}
