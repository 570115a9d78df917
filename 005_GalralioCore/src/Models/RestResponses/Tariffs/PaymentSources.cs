/*
 * Holds platform string constants, mapping ApplePay to ios and GooglePay to android.
 */
namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public static class PaymentSources
    {
        public const string ApplePay = "ios";
        public const string GooglePay = "android";
    }
}
