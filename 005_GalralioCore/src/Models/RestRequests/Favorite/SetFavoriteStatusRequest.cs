/*
 * Sets a favorite advert's status; Status may be null.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Favorite
{
	public class SetFavoriteStatusRequest
	{
		public long AdvertId { get; set; }
		public int? Status { get; set; }
	}
}
