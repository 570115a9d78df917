/*
 * Nine menu items with implicit values 0 to 8; reordering renumbers them.
 */
namespace Galralio.Core.Enums;

public enum CommonMenuItemEnum
{
    PersonalInfo,
    CurrentTariff,
    MyCards,
    PersonalBalance,
    DecorationSettings,
    TelegramBot,    
    Support,
    AboutApp,
    Notifications
}
