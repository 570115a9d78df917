namespace Galralio.Core.Models.RestResponses.Check
{
    /// <summary>
    /// Модель для стартовой страницы
    /// </summary>
    public class AutotekaStartPageModel
    {
        /// <summary>
        /// Ссылка на консультацию
        /// </summary>
        public string LiteReportUrl { get; set; }

        /// <summary>
        /// Ссылка на консультацию
        /// </summary>
        public string FullReportUrl { get; set; }

        /// <summary>
        /// Список отчетов
        /// </summary>
        public AutotekaHistoryModelItem[] Items { get; set; }
    }
}
