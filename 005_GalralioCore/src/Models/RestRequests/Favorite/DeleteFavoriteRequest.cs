/*
 * Immutable delete entry pairing a favorite id with an optional advert id.
 */
namespace Galralio.Core.Models.RestRequests.Favorite
{
	public class DeleteFavoriteRequest
	{
		public DeleteFavoriteRequest(int id, int? advertId)
		{
			Id = id;
			AdvertId = advertId;
		}

		public int Id { get; }
		public int? AdvertId { get; }
	}
}
