/*
 * Selects when an input's validation state resets: default, on focus, or on text change.
 */
namespace Galralio.Core.Common.Inputs;

public enum ValidationResetTrigger
{
    Default,
    Focused,
    TextChanged
}
