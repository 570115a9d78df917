using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Check;
using System;

namespace Galralio.Core.Models.Dto.Check
{
    /// <summary>
    /// Модель предпросмотра автотеки по порционному чеку.
    /// </summary>
    public class AutotekaCheckPreviewDto
    {
        /// <summary>
        /// Идентификатор предпросмотра.
        /// </summary>
        public int PreviewId { get; set; }

        /// <summary>
        /// Номер кузова.
        /// </summary>
        public string RegNumber { get; set; }

        /// <summary>
        /// Статус проверки.
        /// </summary>
        public CheckStatus Status { get; set; }

        /// <summary>
        /// Локальная дата чека, для тостов отображения даты.
        /// </summary>
        public DateTime LocalPreviewDate { get; set; }

        /// <summary>
        /// Вин-код.
        /// </summary>
        public string Vin { get; set; }

        /// <summary>
        /// Данные предпросмотра.
        /// </summary>
        public AutotekaCarPreviewData Data { get; set; }
    }
}
