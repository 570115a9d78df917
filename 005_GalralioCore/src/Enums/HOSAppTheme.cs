namespace Galralio.Core.Enums;

public enum HOSAppTheme
{
    /// <summary>
    /// Zero default for when no theme has been reported. Light and Dark follow as 1 and 2.
    /// </summary>
    Unspecified,

    /// <summary>
    /// The application has a Light Theme applied. For example, the user has selected Default theme settings on iOS 12 or earlier, or Light theme settings on Android devices.
    /// </summary>
    Light,

    /// <summary>
    /// The application has a Dark Theme applied. For example, the user has selected the Dark (beta) theme settings on iOS 12 or earlier, or Dark theme settings on Android devices.
    /// </summary>
    Dark
}
