using Galralio.Core.Common.Attributes;

namespace Galralio.Core.Enums;

/// <summary>
/// Tri-state filter value. Nevermind is zero, so an unset filter places no restriction.
/// </summary>
public enum NevermindYesNoEnum
{
    /// <summary>
    /// Нет разницы.
    /// </summary>
    [Localization("Неважно")]
    Nevermind,

    /// <summary>
    /// Да.
    /// </summary>
    [Localization("Да")]
    Yes,

    /// <summary>
    /// Нет.
    /// </summary>
    [Localization("Нет")]
    No
}
