namespace Galralio.Core.Common.Inputs.Keyboard;

/// <summary>
/// Tri-state, so Default can defer to the platform instead of forcing spellcheck on or off.
/// </summary>
public enum HKeyboardSpellcheckType
{
    /// <summary>
    /// Meets the platform and user's localization settings.
    /// </summary>
    Default,

    /// <summary>
    /// Spellcheck is enabled for the text.
    /// </summary>
    Enabled,

    /// <summary>
    /// Spellcheck is disabled for the text.
    /// </summary>
    Disabled,
}
