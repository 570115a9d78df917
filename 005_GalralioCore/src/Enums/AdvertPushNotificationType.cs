/*
 * Byte-backed; values 1 and 2 with no zero member, so default(AdvertPushNotificationType) has no
 * name.
 */
namespace Galralio.Core.Enums;

public enum AdvertPushNotificationType : byte
{
    Source = 0x1,
    GalralioApp = 0x2,
}
