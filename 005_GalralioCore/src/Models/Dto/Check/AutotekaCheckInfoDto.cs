using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Check;

namespace Galralio.Core.Models.Dto.Check
{
    /// <summary>
    /// Модель информации о чеке Автотеки.
    /// </summary>
    public class AutotekaCheckInfoDto
    {
        /// <summary>
        /// Тип чека.
        /// </summary>
        public AutotekaCheckType CheckType { get; set; }

        /// <summary>
        /// Количество бесплатных проверок.
        /// </summary>
        public int FreeCheckCount { get; set; }

        /// <summary>
        /// Количество проверок.
        /// </summary>
        public int CheckCount { get; set; }

        /// <summary>
        /// Стоимость проверки.
        /// </summary>
        public int Price { get; set; }

        /// <summary>
        /// Это новый чек.
        /// </summary>
        public bool IsNewCheck { get; set; }

        /// <summary>
        /// Идентификатор чека.
        /// </summary>
        public int? CheckId { get; set; }

        /// <summary>
        /// Предпросмотр.
        /// </summary>
        public AutotekaCheckPreviewDto Preview { get; set; }
    }
}
