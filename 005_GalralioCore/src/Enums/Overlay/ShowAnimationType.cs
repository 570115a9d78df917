/*
 * FromBottom is 0 and therefore the default animation; FromCenter is 1.
 */
namespace Galralio.Core.Enums.Overlay;

public enum ShowAnimationType
{
    FromBottom,
    FromCenter
}
