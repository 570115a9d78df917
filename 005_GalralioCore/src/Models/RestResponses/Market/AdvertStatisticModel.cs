/*
 * Statistics row per region with average price and sale days, counts of listed and recently sold
 * cars, and a NoMarket flag.
 */
namespace Galralio.Core.Models.RestResponses.Market
{
    public class AdvertStatisticModel
    {
        /// <summary>
        /// Id and DorviraRegionId are not nullable, so they read as 0 when absent.
        /// </summary>
        public int Id { get; set; }

        public int DorviraRegionId { get; set; }

        public int[] ParentIds { get; set; }

        public bool? IsSelected { get; set; }

        public string Name { get; set; }

        public int? AvgPrice { get; set; }

        public int? AvgSaleDays { get; set; }

        public int? ActualCarsCount { get; set; }

        public int? LastSoldCount { get; set; }

        public bool? NoMarket { get; set; }
    }
}
