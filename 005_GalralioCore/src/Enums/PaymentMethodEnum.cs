/*
 * Byte-backed; WebView is 0 and therefore the default, BankCard is 1.
 */
namespace Galralio.Core.Enums;

public enum PaymentMethodEnum : byte
{
    WebView = 0,
    BankCard = 1
}
