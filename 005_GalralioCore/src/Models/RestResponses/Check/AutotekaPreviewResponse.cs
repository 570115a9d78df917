namespace Galralio.Core.Models.RestResponses.Check
{
    /// <summary>
    /// Ответ превью проверки
    /// </summary>
    public class AutotekaPreviewResponse
    {
        /// <summary>
        /// Баланс
        /// </summary>
        public decimal? Balance { get; set; }

        /// <summary>
        /// Есть ли созданная учетка на стороне сервиса
        /// </summary>
        public bool? HasAutotekaProfile { get; set; }

        /// <summary>
        /// Выполняется ли отправка на сторону сервиса
        /// </summary>
        public bool? OnFullCycle { get; set; }

        /// <summary>
        /// Per-type check details; null or empty when the server returns none.
        /// </summary>
        public AutotekaCheckInfo[] CheckInfos { get; set; }
    }
}
