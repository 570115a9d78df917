/*
 * Navigation argument carrying a page size and cars that are already loaded.
 */
using System.Collections.Generic;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Navigation.Parameters.Garage
{
    public class AddMyCarFromFavoritesPageNavigationParameter : INavigationParameter
    {
        public int CountPerLoad { get; set; }
        
        /// <summary>
        /// Defaults to an empty array, so it is only null if explicitly set so.
        /// </summary>
        public IEnumerable<CarModelDto> PreloadedCars { get; set; } = new CarModelDto[0];
    }
}
