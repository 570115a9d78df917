/*
 * Implicit values 0 to 3; None is the default state.
 */
namespace Galralio.Core.Enums;

public enum LayoutState
{
    None,
    Success,
    Error,
    Loading
}
