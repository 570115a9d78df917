/*
 * Market summary for a search: total and sold counts, price and mileage averages and bounds,
 * liquidity, step sizes, web and deep links, and the adverts themselves as CarModel entries.
 */
namespace Galralio.Core.Models.RestResponses.Market
{
    public class MarketCommonModel
    {
        public int TotalCars { get; set; }

        public CarModel[] Adverts { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// The min and max bounds are plain ints, so a response that leaves them out reads 0, not
        /// null, unlike the nullable averages below.
        /// </summary>
        public int MinMileage { get; set; }

        public int MinPrice { get; set; }

        public int MaxMileage { get; set; }

        public int MaxPrice { get; set; }

        public int? SoldCount { get; set; }

        public int? AvgPrice { get; set; }

        public int? AvgSoldDays { get; set; }

        public int? Liquidity { get; set; }

        public int? AvgMileage { get; set; }

        public int? PublishedCount { get; set; }

        public int? PublishedSoldCount { get; set; }

        public string Link { get; set; }

        public string Deeplink { get; set; }
        
        public int? PriceStep { get; set; }
        
        public int? MileageStep { get; set; }

        public bool NoMarket { get; set; }

        public bool OnlyDemoMarket { get; set; }
    }
}
