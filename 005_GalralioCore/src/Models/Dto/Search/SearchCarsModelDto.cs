using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.RestResponses.Search;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;

namespace Galralio.Core.Models.Dto.Search
{
    /// <summary>
    /// Описывает модель контракта возвращаемого из _api/cars/search
    /// </summary>
    public class SearchCarsModelDto
    {
        /// <summary>
        /// Список объявлений для фильтра
        /// </summary>
        public CarModelDto[] AdvertCars { get; set; }
        
        public int? ActualCount { get; set; }
    }
}
