namespace Galralio.Core.Enums.Overlay;

/// <summary>
/// What happens after a pan gesture. None is zero, so an unset action does nothing.
/// </summary>
public enum PanAction
{
    /// <summary>
    /// Без действия.
    /// </summary>
    None,

    /// <summary>
    /// Закрыть оверлей.
    /// </summary>
    Hide,

    /// <summary>
    /// Перейти к верхней точке привязки.
    /// </summary>
    NextUp,

    /// <summary>
    /// Перейти к нижней точке привязки.
    /// </summary>
    NextDown,

    /// <summary>
    /// Выполнить команду.
    /// </summary>
    Command,
}
