using Galralio.Core.Common.Formatters.Base;

namespace Galralio.Core.Common.Formatters;

/// <summary>
/// Длина текста
/// </summary>
public class LengthFormatter : ITextFormatter
{
    /// <summary>
    /// Максимальная длина текста
    /// </summary>
    public int Max { get; set; }

    /// <summary>
    /// Отформатировать
    /// </summary>
    public TextFormatterResult Format(TextFormatterRequest request)
    {
        // Longer text is cut to Max characters; shorter text is unchanged.
        var text = request.NewText.Length <= Max
            ? request.NewText
            : request.NewText[..(Max - 0)];

        return new TextFormatterResult(text, null);
    }
}
