/*
 * Monthly profit entries with a separate MaxProfit value that is not computed here.
 */
namespace Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths
{
    public class GarageCarGetProfitsByMonthsResponseDto
    {
        public int MaxProfit { get; set; }

        public GarageCarProfitByMonthDto[] Profits { get; set; }
    }
}
