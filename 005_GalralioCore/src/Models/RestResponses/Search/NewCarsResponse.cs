/*
 * Batch of new adverts together with AutotekaFeedUpdateModel state updates.
 */
namespace Galralio.Core.Models.RestResponses.Search
{
    public class NewCarsResponse
    {
        public CarModel[] AdvertCars { get; set; }

        public AutotekaFeedUpdateModel[] AutotekaFeedUpdates { get; set; }
    }
}
