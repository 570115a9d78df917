using System;
using System.Text.Json.Serialization;
using Galralio.Core.Models.RestResponses.Favorite;

namespace Galralio.Core.Models.RestResponses.Check
{
    /// <summary>
    /// Модель истории проверок авто
    /// </summary>
    public class AutotekaHistoryModelItem
    {
        /// <summary>
        /// Вин
        /// </summary>
        public string Vin { get; set; }

        /// <summary>
        /// Модель
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        public int? Year { get; set; }

        /// <summary>
        /// Объем
        /// </summary>
        public string Volume { get; set; }

        /// <summary>
        /// Мощность
        /// </summary>
        public string Power { get; set; }

        /// <summary>
        /// Тип двигателя
        /// </summary>
        public string EngineType { get; set; }

        /// <summary>
        /// Двигатель
        /// </summary>
        public string Engine { get; set; }

        /// <summary>
        /// Цвет
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Источники
        /// </summary>
        public string Sources { get; set; }

        /// <summary>
        /// Госномер
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// Время в московской TZ
        /// </summary>
        [JsonPropertyName("Date")]
        public DateTime DateInMoscowTime { get; set; }

        /// <summary>
        /// Поделиться
        /// </summary>
        public string Share { get; set; }

        /// <summary>
        /// Код штата
        /// </summary>
        public string StateCode { get; set; }

        /// <summary>
        /// Link to the PDF form of the report; kept as a plain string and never checked or parsed
        /// here.
        /// </summary>
        public string PdfLink { get; set; }

        public string WebLink { get; set; }

        /// <summary>
        /// Check type as a raw int from the wire, unlike CheckCommonModel, which uses the
        /// ChecksType enum.
        /// </summary>
        public int CheckType { get; set; }

        public string ImageUrl { get; set; }

        /// <summary>
        /// Отметка в гараже
        /// </summary>
        public bool? IsInGarage { get; set; }
    }
}
