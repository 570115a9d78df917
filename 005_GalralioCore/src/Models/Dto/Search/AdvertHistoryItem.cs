/*
 * Holds display-ready history values: price and price change as text, an icon string, a
 * System.Drawing color for the change, and a comment.
 */
using System.Drawing;

namespace Galralio.Core.Models.Dto.Search
{
	public class AdvertHistoryItem
	{
		public string? TimeText { get; set; }
		public string? Price { get; set; }
		public string? PriceChange { get; set; }
		public string? PriceChangeIcon { get; set; }
		public Color PriceChangeColor { get; set; }
		public string? Comment { get; set; }
	}
}
