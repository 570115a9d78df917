using System;

namespace Galralio.Core.Models.Dto.PostponedPublication
{
    /// <summary>
    /// Описывает модель для определния отложена ли публикация для объявленяи
    /// </summary>
    public class CarDelayModelDto
    {
        /// <summary>
        /// Флаг отложена ли публикация
        /// </summary>
        public bool IsDelayed { get; set; }
        
        /// <summary>
        /// End of the delay; null when nothing is delayed.
        /// </summary>
        public DateTimeOffset? DelayUntil { get; set; }
        
        /// <summary>
        /// Колличество секунд до окончания
        /// </summary>
        public int? SecondsLeft { get; set; }
    }
}
