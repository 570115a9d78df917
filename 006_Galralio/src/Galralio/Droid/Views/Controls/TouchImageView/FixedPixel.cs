/*
 * Which image point stays fixed: centre, top-left or bottom-right corner.
 */
namespace Galralio.Droid.Views.Controls.TouchImageView;

public enum FixedPixel
{
    Center,
    TopLeft,
    BottomRight
}
