/*
 * Start is 0 and therefore the default alignment; End is 2.
 */
namespace Galralio.Core.Enums;

public enum HTextAlignment
{
    Start,
    Center,
    End
}
