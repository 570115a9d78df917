/*
 * Declares fetching recommended cars as a CarModelDto array and reporting shown items by an
 * integer id array.
 */
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Managers.Recommender;

public interface IRecommenderManager
{
    Task<CarModelDto[]> GetListAsync(CancellationToken ct = default);

    Task<bool> SetShownAsync(int[] ids, CancellationToken ct = default);
}
