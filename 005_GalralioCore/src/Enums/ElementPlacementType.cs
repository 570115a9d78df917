namespace Galralio.Core.Enums;

/// <summary>
/// Which side of a reference point an element sits on.
/// </summary>
public enum ElementPlacementType
{
    /// <summary>
    /// Элемент расположен слева от указанной стороны.
    /// </summary>
    Left,

    /// <summary>
    /// Элемент расположен справа от указанной стороны.
    /// </summary>
    Right
}
