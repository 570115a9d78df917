/*
 * Response with favourite region ids, an optional banner state and an optional day count.
 */
namespace Galralio.Core.Models.RestResponses
{
	public class ConfiguratorInfoResponse
	{
		public int[] FavouriteRegionsIds { get; set; }
		public Enums.TariffBannerState? TariffBannerState { get; set; }
		public int? LostAdpDays { get; set; }
	}
}
