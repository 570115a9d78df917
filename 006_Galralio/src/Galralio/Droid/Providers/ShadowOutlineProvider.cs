/*
 * Supplies a rounded-rectangle view outline. Its left and top come from the offsets, truncated to
 * whole pixels, and its right and bottom are the view's width and height, or 0 when there is no
 * view.
 */
using Android.Graphics;
using Android.Views;

namespace Galralio.Droid.Providers;

public class ShadowOutlineProvider : ViewOutlineProvider
{
    private readonly float _offsetX;
    private readonly float _offsetY;
    private readonly float _cornerRadius;
    
    public ShadowOutlineProvider(float offsetX, float offsetY, float cornerRadius)
    {
        _offsetX = offsetX;
        _offsetY = offsetY;
        _cornerRadius = cornerRadius;
    }
    
    public override void GetOutline(View view, Outline outline)
    {
        outline?.SetRoundRect((int)_offsetX, (int)_offsetY, view?.Width ?? 0, view?.Height ?? 0, _cornerRadius);
    }
}
