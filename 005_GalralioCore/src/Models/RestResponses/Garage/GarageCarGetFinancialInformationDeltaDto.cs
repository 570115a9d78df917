/*
 * Nullable changes in profit, cost and sold totals over the period from StartDate to EndDate, with
 * offsets kept.
 */
using System;

using Galralio.Core.Resources;

namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarGetFinancialInformationDeltaDto
    {
        public int? TotalProfit { get; set; }
        public int? TotalCost { get; set; }
        public int? TotalSold { get; set; }

        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
    }
}
