/*
 * Implicit values 0 to 3; None is the default.
 */
namespace Galralio.Core.Enums;

public enum FavoriteType
{
    None,
    Regular,
    Notify,
    Comment,    
}
