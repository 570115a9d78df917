/*
 * Interaction states of the image view: idle, drag, zoom, fling, animated zoom.
 */
namespace Galralio.Droid.Views.Controls.TouchImageView;

public enum ImageActionState
{
    None,
    Drag,
    Zoom,
    Fling,
    AnimateZoom
}
