namespace Galralio.Core.Models.RestResponses.Payment
{
    /// <summary>
    /// Данные по сохраненной карте в платежном профиле пользователя.
    /// </summary>
    public class SavedPaymentCardData
    {
        /// <summary>
        /// LastFour holds only the last digits of the card, not the full number.
        /// </summary>
        public int Id { get; set; }

        public string LastFour { get; set; }

        /// <summary>
        /// Платежная система, которая обслуживает карту.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Marks the card used most recently.
        /// </summary>
        public bool IsLastUsed { get; set; }
    }
}
