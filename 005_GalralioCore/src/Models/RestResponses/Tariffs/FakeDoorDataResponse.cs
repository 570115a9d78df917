/*
 * Offer text for a service: price, title, buy-button text and service name.
 */
namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public class FakeDoorDataResponse
    {
        public int Price { get; set; }

        public string Title { get; set; }

        public string BuyButtonText { get; set; }

        public string ServiceName { get; set; }
    }
}
