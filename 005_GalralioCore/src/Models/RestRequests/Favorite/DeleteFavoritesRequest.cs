/*
 * Batch delete request, built either from explicit entries or from a favorites query. Each
 * constructor sets one of the two properties and leaves the other null.
 */
namespace Galralio.Core.Models.RestRequests.Favorite
{
	public class DeleteFavoritesRequest
	{
		public DeleteFavoritesRequest(DeleteFavoriteRequest[] deletedFavorites)
		{
			DeletedFavorites = deletedFavorites;
		}

		public DeleteFavoritesRequest(GetFavoritesRequest queryDto)
		{
			QueryDto = queryDto;
		}

		public GetFavoritesRequest? QueryDto { get; }
		public DeleteFavoriteRequest[]? DeletedFavorites { get; }
	}
}
