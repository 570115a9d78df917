/*
 * Names two event tokens as compile-time string constants, one for each tracked event.
 */
namespace Galralio.Core.Analytics.Constants
{
    public static class AdjustEventTokens
    {
        public const string GalralioEnter = "ADJUST_ENTER_EVENT_TOKEN";
        public const string RegCompleted = "ADJUST_REG_COMPLETED_EVENT_TOKEN";
    }
}
