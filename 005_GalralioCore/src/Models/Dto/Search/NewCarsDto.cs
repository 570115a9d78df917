/*
 * Bundles newly found adverts and Autoteka feed updates, and works out once whether there is
 * anything to show.
 */
using System;
using Galralio.Core.Extensions;

namespace Galralio.Core.Models.Dto.Search
{
    public class NewCarsDto
    {
        public NewCarsDto(CarModelDto[] advertCars = null, AutotekaFeedUpdateDto[] autotekaFeedUpdates = null)
        {
            // Null arguments become empty arrays, so neither property is ever null after
            // construction; with no arguments both arrays are empty.
            AdvertCars = advertCars ?? Array.Empty<CarModelDto>();
            AutotekaFeedUpdates = autotekaFeedUpdates ?? Array.Empty<AutotekaFeedUpdateDto>();
            // Computed only here; AdvertCars has a setter, and reassigning it later does not
            // update NotEmpty.
            NotEmpty = AdvertCars.NotNullAndAny() || AutotekaFeedUpdates.NotNullAndAny();
        }

        public CarModelDto[] AdvertCars { get; set; }

        public AutotekaFeedUpdateDto[] AutotekaFeedUpdates { get; }

        public bool NotEmpty { get; }
    }
}
