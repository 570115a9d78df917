using System;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Check
{
    /// <summary>
    /// Модель полного отчета Автотеки в истории.
    /// </summary>
    public class AutotekaHistoryItemDto
    {
        /// <summary>
        /// Vin-код.
        /// </summary>
        public string Vin { get; set; }
        
        /// <summary>
        /// Марка - модель автомобиля.
        /// </summary>
        public string Model { get; set; }
        
        /// <summary>
        /// Год автомобиля.
        /// </summary>
        public int Year { get; set; }
        
        /// <summary>
        /// Объем (комплектация).
        /// </summary>
        public string Volume { get; set; }
        
        /// <summary>
        /// Мощность авто (комплектация).
        /// </summary>
        public string Power { get; set; }
        
        /// <summary>
        /// Тип двигателя (комплектация).
        /// </summary>
        public string EngineType { get; set; }
        
        /// <summary>
        /// Двигатель.
        /// </summary>
        public string Engine { get; set; }
        
        /// <summary>
        /// Цвет.
        /// </summary>
        public string Color { get; set; }
        
        /// <summary>
        /// Список данных по ячейкам автомобиля.
        /// </summary>
        public string Sources { get; set; }
        
        /// <summary>
        /// Гос. номер.
        /// </summary>
        public string Number { get; set; }
        
        /// <summary>
        /// Идентификатор.
        /// </summary>
        public int Id { get; set; }
        
        /// <summary>
        /// Локальная дата проверки.
        /// </summary>
        public DateTime LocalCheckDate { get; set; }
        
        /// <summary>
        /// Доступность по ссылке.
        /// </summary>
        public string Share { get; set; }
        
        /// <summary>
        /// Статус.
        /// </summary>
        public CheckStatus Status { get; set; }
        
        /// <summary>
        /// Ссылка на PDF отчета.
        /// </summary>
        public string PdfLink { get; set; }
        
        /// <summary>
        /// Ссылка на веб-версию отчета.
        /// </summary>
        public string WebLink { get; set; }
        
        /// <summary>
        /// Тип чека.
        /// </summary>
        public AutotekaCheckType CheckType { get; set; }

        /// <summary>
        /// Ссылка на картинку.
        /// </summary>
        public string ImageUrl { get; set; }
        
        /// <summary>
        /// Флаг нахождения автомобиля в гараже.
        /// </summary>
        public bool IsInGarage { get; set; }
    }
}
