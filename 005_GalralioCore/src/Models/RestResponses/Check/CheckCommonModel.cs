using System;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Check
{
    /// <summary>
    /// Общая модель предпросмотра проверок
    /// </summary>
    public class CheckCommonModel
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Госномер
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Дата
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Регион
        /// </summary>
        public string StateCode { get; set; }

        /// <summary>
        /// Название
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Тип проверки
        /// </summary>
        public ChecksType Type { get; set; }

        /// <summary>
        /// Picture for the check card; may be null.
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Отметка в гараже
        /// </summary>
        public bool? IsInGarage { get; set; }
    }
}
