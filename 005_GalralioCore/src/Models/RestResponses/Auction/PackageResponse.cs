/*
 * One package offer: a free market flag, the price, discounted and first-package prices, an
 * optional duration as a TimeSpan, and a discount percent.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Auction
{
    public class PackageResponse
    {
        public bool AllowFreeMarket { get; set; }
        public int? Price { get; set; }
        public int? DiscountPrice { get; set; }
        public int? FirstPackagePrice { get; set; }
        public TimeSpan? Duration { get; set; }
        public int? DiscountPercent { get; set; }
    }
}
