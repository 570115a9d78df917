/*
 * Pairs a wheel type with its response: all discount values, the nullable dropped discount, light
 * and dark image links and a message.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Games
{
    /// <summary>
    /// Модель колеса фортуны
    /// </summary>
    public class WheelOfFortuneModel
    {
        public WheelOfFortuneResponse WheelOfFortuneResponse { get; set; }
        public WheelFortuneType WheelFortuneType { get; set; }
    }

    public class WheelOfFortuneResponse
    {
        public int[] AllDiscounts { get; set; }
        /// <summary>
        /// Nullable, and nothing here checks that it appears in AllDiscounts.
        /// </summary>
        public int? DroppedDiscount { get; set; }
        public string DefaultLink { get; set; }
        public string DroppedLink { get; set; }
        public string DarkDefaultLink { get; set; }
        public string DarkDroppedLink { get; set; }
        public string Message { get; set; }
    }

}
