using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.InAppCommunication;

/// <summary>
/// One line of popup text. Icon is null when no icon goes before the text.
/// </summary>
public sealed class PopupContentDto
{
    /// <summary>
    /// Иконка перед текстом
    /// </summary>
    public PopupIcons? Icon { get; set; }

    /// <summary>
    /// Текст
    /// </summary>
    public string Text { get; set; }
}
