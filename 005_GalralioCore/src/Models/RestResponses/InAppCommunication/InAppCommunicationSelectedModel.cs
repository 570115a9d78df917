using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.InAppCommunication
{
    /// <summary>
    /// Модель, описывающая выбранное событие в приложении для показа.
    /// </summary>
    public class InAppCommunicationSelectedModel
    {
        /// <summary>
        /// Массив с выбранными событиями.
        /// </summary>
        public InAppCommunicationModel[] Model { get; set; }
        /// <summary>
        /// Количество показов данного события.
        /// </summary>
        public int Index { get; set; } = 0;
    }
}
