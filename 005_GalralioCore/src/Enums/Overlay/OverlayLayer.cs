namespace Galralio.Core.Enums.Overlay;

/// <summary>
/// Page is zero and thus the default layer.
/// </summary>
public enum OverlayLayer
{
    /// <summary>
    /// Глобальный оверлей.
    /// </summary>
    Page,

    /// <summary>
    /// Оверлей в пределах вкладок.
    /// </summary>
    TabbedPage,

    /// <summary>
    /// Оверлей за пределами вкладок.
    /// </summary>
    Global,
}
