using System;

namespace Galralio.Core.Models.RestResponses.Check
{
    /// <summary>
    /// Ответ кормушки отчетов автотеки
    /// </summary>
    public class GetAutotekaFeedResponse
    {
        /// <summary>
        /// Feed identifier, separate from the Id of any report item.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// True while the feed is locked.
        /// </summary>
        public bool IsLocked { get; set; }

        public DateTime? CreateDate { get; set; }

        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// Reports in the feed; may be null or empty while the report is still loading.
        /// </summary>
        public AutotekaFeedItem[] Items { get; set; }

        /// <summary>
        /// Кол-во минут до готовности отчета по авто
        /// </summary>
        public int? MinutesToLoadReport { get; set; }

        /// <summary>
        /// Кол-во минут до готовности отчета по авто (текст в формате 1ч23мин/35с/1ч3с)
        /// </summary>
        public string MinutesToLoadReportText { get; set; }
    }
}
