using Galralio.Core.Enums;

namespace Galralio.Core.Models.Dto.Check
{
    /// <summary>
    /// Информация о строке сообщения об отчете автотеки.
    /// </summary>
    public class AutotekaFeedItemDto
    {
        /// <summary>
        /// Текст.
        /// </summary>
        public string Text { get; set; } = string.Empty;
        
        /// <summary>
        /// Тип цвета.
        /// </summary>
        public AutotekaCheckStatus? Color { get; set; }
    }
}
