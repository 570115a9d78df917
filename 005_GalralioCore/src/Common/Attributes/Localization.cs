/*
 * Attribute holding one string, LangKey, on an enum, enum field, class or struct; at most one per
 * target.
 */
namespace Galralio.Core.Common.Attributes;

[AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
public sealed class Localization(string langKey) : Attribute
{
    public string LangKey { get; } = langKey;
}
