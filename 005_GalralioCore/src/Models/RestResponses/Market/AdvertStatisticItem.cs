/*
 * Groups three arrays of AdvertStatisticModel: the general items plus separate lists for the
 * highest- and lowest-price entries.
 */
namespace Galralio.Core.Models.RestResponses.Market
{
    public class AdvertStatisticItem
    {
        public AdvertStatisticModel[] Items { get; set; }

        public AdvertStatisticModel[] MaxPricesItems { get; set; }

        public AdvertStatisticModel[] MinPricesItems { get; set; }
    }
}
