/*
 * Holds the price, region ids, length in days and delay in minutes of the delayed publication
 * service.
 */
namespace Galralio.Core.Models.RestResponses.Account
{
    public class DelayService
    {
        public decimal Price { get; set; }
        public int[] RegionsIds { get; set; }
        public int Days { get; set; }
        public int DelayMinutes { get; set; }
    }
}
