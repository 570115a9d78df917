namespace Galralio.Core.Enums;

/// <summary>
/// Перечисление тултипов для онбординга.
/// </summary>
[Flags]
public enum TooltipOnboardings
{
    /// <summary>
    /// Flags, so Search|Filters gives 3 and marks both tooltips.
    /// </summary>
    Search = 1,
    Filters = 2,
    Garage = 4
}
