/*
 * Paging request for favorites, with a long skip, an int take and an optional filter.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestRequests.Favorite
{
	public class GetFavoritesRequest
	{
		public long Skip { get; set; }
		public int Take { get; set; }
		public FavoriteFilter? Filter { get; set; }
	}
}
