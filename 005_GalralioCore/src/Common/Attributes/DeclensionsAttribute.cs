namespace Galralio.Core.Common.Attributes;

/// <summary>
/// The three noun forms used after a number: 1 (Singular), 2-4 (Paucal), 5 and more (Plural).
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class DeclensionsAttribute(string singular, string paucal, string plural) : Attribute
{
    public string Singular { get; } = singular;

    public string Paucal { get; } = paucal;

    public string Plural { get; } = plural;
}
