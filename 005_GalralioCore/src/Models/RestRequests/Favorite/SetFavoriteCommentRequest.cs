/*
 * Sets a comment on a favorite advert identified by an int id.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.RestRequests.Favorite
{
	public class SetFavoriteCommentRequest
	{
		public int AdvertId { get; set; }
		public string? Comment { get; set; }
	}
}
