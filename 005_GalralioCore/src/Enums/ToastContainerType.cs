namespace Galralio.Core.Enums;

/// <summary>
/// Тип расположения контейнера Toast.
/// </summary>
public enum ToastContainerType
{
    /// <summary>
    /// Default is zero, the placement used when none is chosen.
    /// </summary>
    Default,

    /// <summary>
    /// Располагается в Loader поверх всех элементов.
    /// </summary>
    Global,

    InTab
}
