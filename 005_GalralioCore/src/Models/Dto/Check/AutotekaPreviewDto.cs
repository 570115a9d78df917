using System.Collections.Generic;

namespace Galralio.Core.Models.Dto.Check
{
    /// <summary>
    /// Модель предпросмотра автотеки.
    /// </summary>
    public class AutotekaPreviewDto
    {
        /// <summary>
        /// Список предпросмотров.
        /// </summary>
        public IEnumerable<AutotekaCheckInfoDto> CheckPreviews { get; set; }
        
        /// <summary>
        /// Баланс.
        /// </summary>
        public int? Balance { get; set; }
        
        /// <summary>
        /// Есть профиль автотеки.
        /// Если да, кнопки не активны, а отображается только баланс.
        /// </summary>
        public bool HasAutotekaProfile { get; set; }

        /// <summary>
        /// Текущий выбранный оплата по полному циклу.
        /// </summary>
        public bool OnFullCycle { get; set; }
    }
}
