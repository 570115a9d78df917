/*
 * Holds the balance, remaining lite and full check counts with their prices, flags for full checks
 * and unlimited lite checks, and aggregate history entries.
 */
namespace Galralio.Core.Models.RestResponses.Account
{
    public class ChecksBalanceInfoModel
    {
        public decimal? Balance { get; set; }
        public int LiteChecksCount { get; set; }
        public int FullChecksCount { get; set; }
        public int LiteCheckPrice { get; set; }
        public int FullCheckPrice { get; set; }
        public bool EnableAutotekaFull { get; set; }
        public bool UnlimitedLiteChecks { get; set; }
        public BaseModel[] AggregateHistory { get; set; }
    }
}
