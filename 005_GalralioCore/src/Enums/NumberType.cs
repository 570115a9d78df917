namespace Galralio.Core.Enums;

/// <summary>
/// The identifier kind used to look up a vehicle. Vin is zero.
/// </summary>
public enum NumberType
{
    /// <summary>
    /// VIN
    /// </summary>
    Vin,

    /// <summary>
    /// Номер регистрации ТС
    /// </summary>
    CarRegistration,

    /// <summary>
    /// Номер кузова
    /// </summary>
    JapanBodyNumber
}
