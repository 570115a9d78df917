namespace Galralio.Core.Enums;

/// <summary>
/// Byte-backed. CloudPayment is zero and thus the default issuer.
/// </summary>
public enum PaymentIssuerTypeEnum : byte
{
    /// <summary>
    /// Оплата через CloudPayment.
    /// </summary>
    CloudPayment = 0,

    /// <summary>
    /// Оплата через Robokassa.
    /// </summary>
    Robokassa = 1,
}
