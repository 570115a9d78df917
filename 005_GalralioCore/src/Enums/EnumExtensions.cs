/*
 * GetAttributes reads the enum member's field by reflection and returns its first attribute of the
 * requested type, or null when there is none or the value is not a single named member.
 */
namespace Galralio.Core.Enums;

public static class EnumExtensions
{
    public static TAttribute? GetAttributes<TAttribute>(this Enum enumValue) where TAttribute : Attribute =>
        enumValue.GetType()
            .GetField(enumValue.ToString())
            ?.GetCustomAttributes(typeof(TAttribute), false)
            .Cast<TAttribute>()
            .FirstOrDefault();
}
