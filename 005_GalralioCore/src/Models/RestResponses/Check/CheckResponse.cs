using System;

namespace Galralio.Core.Models.RestResponses.Check
{
    /// <summary>
    /// Ответ проверки
    /// </summary>
    public class GalralioCheckResponse : BaseResponse
    {
        /// <summary>
        /// Последняя проверка
        /// </summary>
        public GalralioCheckModel LastCheck { get; set; }
    }

    /// <summary>
    /// Модель проверки
    /// </summary>
    public class GalralioCheckModel
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Дата
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Регион
        /// </summary>
        public string StateCode { get; set; }

        /// <summary>
        /// Модель
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Номер
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Отметка об использовании в гараже
        /// </summary>
        public bool? IsInGarage { get; set; }
    }
}
