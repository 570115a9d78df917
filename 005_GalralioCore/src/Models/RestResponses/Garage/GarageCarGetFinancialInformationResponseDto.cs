/*
 * Garage-wide money totals, frozen funds and a warning message, plus a Delta whose nullable totals
 * cover a dated period.
 */
using Galralio.Core.Resources;

namespace Galralio.Core.Models.RestResponses.Garage
{
    public class GarageCarGetFinancialInformationResponseDto
    {
        public int FrozenFunds { get; set; }
        public int TotalProfit { get; set; }
        public int TotalCost { get; set; }
        public int TotalSold { get; set; }
        public string WarningMessage { get; set; }

        public GarageCarGetFinancialInformationDeltaDto Delta { get; set; }
    }
}
