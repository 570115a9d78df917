namespace Galralio.Core.Enums;

/// <summary>
/// Enum с данными категорий для сообщения "TravelCostCategories".
/// </summary>
public enum GarageCarDefaultCostCategories
{
    /// <summary>
    /// Values start at 1, so zero is not a category.
    /// </summary>
    Wash = 1,
    TechnicalRepair = 2,
    BodyRepair = 3,
    Advertising = 4,
    Uncategorized = 5
}
