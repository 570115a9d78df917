namespace Galralio.Core.Models.RestResponses.Search
{
    // Response from api
    public class SearchCarsResponse
    {
        // Adverts to show
        public CarModel[] AdvertCars { get; set; }

        /// <summary>
        /// ActualCount is nullable and may be missing.
        /// </summary>
        public int? ActualCount { get; set; }
    }
}
