using Galralio.Core.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galralio.Core.Models.Dto.Check
{
    /// <summary>
    /// Модель данных для сообщения в ленту о заказе/готовности полного отчета.
    /// </summary>
    public class AutotekaFeedDto
    {
        /// <summary>
        /// Идентификатор.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Чек заблокирован (все проверки пропадают).
        /// </summary>
        public bool IsLocked { get; set; }

        /// <summary>
        /// Дата создания чека в локальном часовом поясе.
        /// </summary>
        public DateTime? CreateDateInLocalTime { get; set; }

        /// <summary>
        /// Дата обновления чека в локальном часовом поясе.
        /// </summary>
        public DateTime? UpdateDateInLocalTime { get; set; }
        
        /// <summary>
        /// Время до получения отчета в минутах.
        /// </summary>
        public int MinutesToLoadReport { get; set; }
        
        /// <summary>
        /// Время до получения отчета, динамический текст.
        /// </summary>
        public string MinutesToLoadReportText { get; set; }

        /// <summary>
        /// Элементы сообщения.
        /// </summary>
        public IEnumerable<AutotekaFeedItemDto> Items { get; set; } = Enumerable.Empty<AutotekaFeedItemDto>();
    }
}
