/*
 * Callback that receives a touch event together with its point in bitmap coordinates.
 */
using Android.Graphics;
using Android.Views;

namespace Galralio.Droid.Views.Controls.TouchImageView;

public interface IOnTouchCoordinatesListener
{
    void OnTouchCoordinate(View view, MotionEvent ev, PointF bitmapPoint);
}
