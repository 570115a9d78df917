using System.Linq;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Search;
using Galralio.Core.Extensions;
using Galralio.Core.Mappers;

namespace Galralio.Core.Models.Dto.Search
{
    /// <summary>
    /// Список карточек со стационарными телефонами
    /// </summary>
    public class PhoneAdvertsModel : BaseResponse<CarModelDto[]>
    {
        /// <summary>
        /// Конструктор для формирования ответа
        /// </summary>
        /// <param name="httpResponse">вернувшийся ответ</param>
        public PhoneAdvertsModel(HttpResponse<CarModel[]> httpResponse)
        {
            // Copies the success flag and error text unchanged. Data is null when the response has
            // no result; otherwise every item is mapped with the flag false.
            Success = httpResponse.IsSuccess;
            Message = httpResponse.Error;
            // The null-conditional stops the Select when Result is null.
            Data = httpResponse.Result?.Select(item => SearchMapper.Map(item, false))
                .VerifyToArray();
        }
    }
}
