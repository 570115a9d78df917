namespace Galralio.Core.Common.Attributes;

/// <summary>
/// The string an enum member is known by outside the app (read by EnumExtensions.GetStringValue).
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class StringValueAttribute(string value) : Attribute
{
    public string Value { get; } = value;
}
