/*
 * Returns garage car summaries with total, on-sale and sold counts, an optional message, and a
 * flag for whether a car was ever added; each item carries nullable price, cost and profit
 * figures.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarGetSummaryDtoGarageCarQueryResultDto
    {
        /// <summary>
        /// Set separately; this class does not derive it from Items.
        /// </summary>
        public int TotalCount { get; set; }
        public GarageCarItemDto[] Items { get; set; }
        public int TotalOnSale { get; set; }
        public int TotalSold { get; set; }
        public string MessageTitle { get; set; }
        public string MessageBody { get; set; }
        public bool CarAddedAtLeastOnce { get; set; }
    }

    public sealed class GarageCarItemDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public int? DaysOnSale { get; set; }
        public int? PurchasePrice { get; set; }
        public int? SalePrice { get; set; }
        public int? TotalCost { get; set; }
        public int? ProfitAmount { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public string WarningMessage { get; set; }
        public int? Year { get; set; }
    }
}
