/*
 * Mutable check-purchase payload with a count, the check type as a plain int, a feed id, an
 * optional number and a pay-from-balance flag.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto;

namespace Galralio.Core.Models.RestRequests.Account
{
	public class BuyCheckData
	{
		public int Count { get; set; }

		public int CheckType { get; set; }

		public int FeedId { get; set; }

		public string? Number { get; set; }
		public bool FromBalance { get; set; }
	}
}
