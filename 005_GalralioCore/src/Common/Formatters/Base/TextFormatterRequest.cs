namespace Galralio.Core.Common.Formatters.Base;

/// <summary>
/// One edit of a text field: the text before and after, the inserted text and the range of the old
/// text it replaced.
/// </summary>
public class TextFormatterRequest
{
    public TextFormatterRequest(string oldText, string newText, string replacementText, Range replacementRange, bool isPassword)
    {
        OldText = oldText ?? string.Empty;
        NewText = newText ?? string.Empty;
        ReplacementText = replacementText ?? string.Empty;
        ReplacementRange = replacementRange;
        IsPassword = isPassword;
    }

    public string OldText { get; }

    public string NewText { get; }

    public string ReplacementText { get; }

    public Range ReplacementRange { get; }

    public bool IsPassword { get; }
}
