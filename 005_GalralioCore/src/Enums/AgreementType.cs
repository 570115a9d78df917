namespace Galralio.Core.Enums;

/// <summary>
/// Тип соглашения.
/// </summary>
public enum AgreementType
{
    /// <summary>
    /// Пользовательское соглашение.
    /// </summary>
    UserAgreement,

    /// <summary>
    /// Политика конфиденциальности.
    /// </summary>
    Confidential
}
