/*
 * Launcher is 1; WebView and CloseToRootAndNavigateToTab follow as 2 and 3.
 */
namespace Galralio.Core.Enums;

public enum StoryButtonType
{
    Launcher = 1,
    WebView,
    CloseToRootAndNavigateToTab
}
