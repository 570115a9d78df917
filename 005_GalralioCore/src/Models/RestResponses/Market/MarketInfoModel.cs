/*
 * Named market entry with a string id and description text.
 */
namespace Galralio.Core.Models.RestResponses.Market
{
    public class MarketInfoModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
