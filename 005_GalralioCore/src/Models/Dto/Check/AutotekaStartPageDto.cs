using System.Collections.Generic;

namespace Galralio.Core.Models.Dto.Check
{
    /// <summary>
    /// Модель данных для экрана проверок Автотеки (история, ссылки для обзоров Автотеки).
    /// </summary>
    public class AutotekaStartPageDto
    {
        /// <summary>
        /// Ссылка на обзор Lite.
        /// </summary>
        public string LiteReportUrl { get; set; }
        
        /// <summary>
        /// Ссылка на обзор Full.
        /// </summary>
        public string FullReportUrl { get; set; }
        
        /// <summary>
        /// История полных отчетов.
        /// </summary>
        public IEnumerable<AutotekaHistoryItemDto> History { get; set; }
    }
}
