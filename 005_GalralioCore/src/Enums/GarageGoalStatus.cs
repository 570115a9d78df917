namespace Galralio.Core.Enums;

/// <summary>
/// Values start at 1, so zero matches no status.
/// </summary>
public enum GarageGoalStatus
{
    /// <summary>
    /// Активна.
    /// </summary>
    Active = 1,

    /// <summary>
    /// Завершена.
    /// </summary>
    Completed = 2,

    /// <summary>
    /// В архиве.
    /// </summary>
    Archived = 3,
}
