namespace Galralio.Core.Enums;

public enum TypeHttpClient
{
    /// <summary>
    /// Default is zero. Clickstream marks requests sent for analytics collection.
    /// </summary>
    Default,

    /// <summary>
    /// Запрос используется для отправки сбора аналитики.
    /// </summary>
    Clickstream,
}
