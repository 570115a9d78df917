using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Models.RestRequests.Search
{
    /// <summary>
    /// Запрос на добавление объявления в игнор лист
    /// </summary>
    public class AddCarIgnoreRequest
    {
        /// <summary>
        /// Идентификатор объявления
        /// </summary>
        public long Id { get; set; }
    }
}
