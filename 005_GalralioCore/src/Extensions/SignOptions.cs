/*
 * Implicit values 0 to 2; None is the default.
 */
namespace Galralio.Core.Extensions;

public enum SignOptions
{
    None,    
    Negative,
    Both
}
