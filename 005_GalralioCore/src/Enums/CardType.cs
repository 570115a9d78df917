namespace Galralio.Core.Enums;

/// <summary>
/// Тип карты.
/// </summary>
public enum CardType
{
    /// <summary>
    /// Zero value for an unrecognised card brand. Later members are numbered implicitly, so
    /// inserting one renumbers all that follow.
    /// </summary>
    Unknown,

    /// <summary>
    /// Visa
    /// </summary>
    Visa,

    /// <summary>
    /// MasterCard
    /// </summary>
    MasterCard,

    /// <summary>
    /// Maestro
    /// </summary>
    Maestro,

    /// <summary>
    /// Мир
    /// </summary>
    Mir,

    /// <summary>
    /// JCB.
    /// </summary>
    JCB,

    /// <summary>
    /// UnionPay.
    /// </summary>
    Unionpay,

    /// <summary>
    /// Универсальная карта (Qiwi)
    /// </summary>
    Universal
}
