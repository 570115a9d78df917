/*
 * Carries two link strings for the market: a regular link and a deep link.
 */
namespace Galralio.Core.Models.Dto.Market
{
    public class MarketLink
    {
        public string Link { get; set; }

        public string DeepLink { get; set; }
    }
}
