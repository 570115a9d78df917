/*
 * Selects whether validation runs by default or on manual request.
 */
namespace Galralio.Core.Common.Inputs;

public enum ValidationTrigger
{
    Default,
    Manually
}
