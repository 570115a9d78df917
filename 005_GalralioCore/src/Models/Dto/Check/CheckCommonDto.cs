using Galralio.Core.Enums;
using System;

namespace Galralio.Core.Models.Dto.Check
{
    /// <summary>
    /// Модель данных для комбинированного списка проверок Автотеки/VinDecoder.
    /// </summary>
    public class CheckCommonDto
    {
        /// <summary>
        /// Идентификатор объекта.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Гос. номер.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Дата.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Статус.
        /// </summary>
        public CheckStatus StateCode { get; set; }

        /// <summary>
        /// Заголовок статуса.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Тип чека.
        /// </summary>
        public ChecksType Type { get; set; }

        /// <summary>
        /// Ссылка на картинку.
        /// </summary>
        public string ImageUrl { get; set; }
        
        /// <summary>
        /// Автомобиль в гараже.
        /// </summary>
        public bool IsInGarage { get; set; }
    }
}
