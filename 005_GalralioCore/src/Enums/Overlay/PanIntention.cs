/*
 * Implicit values 0 to 3; None is the default intention.
 */
namespace Galralio.Core.Enums.Overlay;

public enum PanIntention
{
    None,
    Hide,
    Up,
    Down
}
