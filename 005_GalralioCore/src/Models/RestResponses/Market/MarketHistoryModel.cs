/*
 * One saved market search in the history list, with its creation time, title, summary counts and
 * averages, a web link and a deep link.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Market
{
    public class MarketHistoryModel
    {
        public int? MarketSearchId { get; set; }

        public DateTime? CreateDate { get; set; }

        public string Title { get; set; }

        public int? TotalCars { get; set; }

        public int? SoldCount { get; set; }

        public int? AvgSoldDays { get; set; }

        public int? AvgPrice { get; set; }

        public int? AvgMileage { get; set; }

        public string Link { get; set; }

        public string Deeplink { get; set; }
    }
}
