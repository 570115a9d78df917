/*
 * Four overlay appearance modes with implicit values 0 to 3.
 */
namespace Galralio.Core.Enums.Overlay;

public enum AppearanceType
{
    ButtonFitContent,
    ButtonFillContentAndFitScreen,
    FullScreen,
    FullScreenTransparent
}
