/*
 * Settings page kinds; Default is 0, so it is the default value.
 */
namespace Galralio.Core.Enums;

public enum AppSettingsPageType
{
    Default,
    Notification,
    NotificationChannels,
}
