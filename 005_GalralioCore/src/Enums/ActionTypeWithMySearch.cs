/*
 * Three actions on user searches, with implicit values 0 to 2; reordering renumbers them.
 */
namespace Galralio.Core.Enums;

public enum ActionTypeWithMySearch
{
    ChangeRegions,
    ConfigureNotifications,
    DeleteSearches
}
