/*
 * One month's profit, total costs and sold-car count, keyed by a DateTime.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths
{
    public sealed class GarageCarProfitByMonthDto
    {
        public DateTime Date { get; set; }
        public int ProfitAmount { get; set; }
        public int TotalCosts { get; set; }
        public int SoldCars { get; set; }
    }
}
