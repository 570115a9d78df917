/*
 * Names the advert to add to favorites by its long id.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Favorite
{
	public class AddFavoriteRequest
	{
		public long AdvertId { get; set; }
	}
}
