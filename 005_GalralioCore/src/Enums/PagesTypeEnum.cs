/*
 * Implicit values 0 to 2; Search is the default.
 */
namespace Galralio.Core.Enums;

public enum PagesTypeEnum
{
    Search,
    MarketHistory,
    Statistic
}
