using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Galralio.Droid.Views.Controls.TouchImageView;

/// <summary>
/// Image view that zooms: a double tap zooms in to DoubleTapScale (or back out to 1), pinches are
/// held between MinZoom and MaxZoom, stretched by SuperMinMultiplier / SuperMaxMultiplier while the
/// fingers are down. ResetZoom, or a new image, returns to 1.
/// </summary>
public class TouchImageView : ImageView
{
    private readonly GestureDetector _gestureDetector;

    public TouchImageView(Context context) : this(context, null)
    {
    }

    public TouchImageView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        _gestureDetector = new GestureDetector(context, new DoubleTapListener(this));
        Clickable = true;
    }

    protected TouchImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public float MinZoom { get; set; } = 1f;

    public float MaxZoom { get; set; } = 3f;

    public float SuperMinMultiplier { get; set; } = 0.75f;

    public float SuperMaxMultiplier { get; set; } = 1.25f;

    /// <summary>Zoom that a double tap goes to; 0 means MaxZoom.</summary>
    public float DoubleTapScale { get; set; }

    public bool IsZoomEnabled { get; set; } = true;

    public float CurrentZoom { get; private set; } = 1f;

    public bool IsZoomed => Math.Abs(CurrentZoom - 1f) > 0.001f;

    public ImageActionState State { get; private set; } = ImageActionState.None;

    public IOnTouchImageViewListener TouchImageViewListener { get; set; }

    public IOnZoomFinishedListener ZoomFinishedListener { get; set; }

    public override void SetImageDrawable(Drawable drawable)
    {
        base.SetImageDrawable(drawable);
        ResetZoom();
    }

    public void ResetZoom()
    {
        CurrentZoom = 1f;
        State = ImageActionState.None;
    }

    /// <summary>Zooms by a pinch factor while the fingers are down, within the stretched limits.</summary>
    public void ZoomBy(float factor)
    {
        if (!IsZoomEnabled)
        {
            return;
        }

        State = ImageActionState.Zoom;
        CurrentZoom = Math.Clamp(CurrentZoom * factor, MinZoom * SuperMinMultiplier, MaxZoom * SuperMaxMultiplier);
        TouchImageViewListener?.OnMove();
    }

    public override bool OnTouchEvent(MotionEvent e)
    {
        _gestureDetector.OnTouchEvent(e);

        if (e.Action is MotionEventActions.Up or MotionEventActions.Cancel && State == ImageActionState.Zoom)
        {
            // Released: a zoom past the limits springs back inside them.
            CurrentZoom = Math.Clamp(CurrentZoom, MinZoom, MaxZoom);
            State = ImageActionState.None;
            ZoomFinishedListener?.OnZoomFinished();
        }

        return base.OnTouchEvent(e);
    }

    private void OnDoubleTap()
    {
        if (!IsZoomEnabled || State != ImageActionState.None)
        {
            return;
        }

        var target = DoubleTapScale > 0 ? DoubleTapScale : MaxZoom;
        CurrentZoom = IsZoomed ? MinZoom : Math.Clamp(target, MinZoom, MaxZoom * SuperMaxMultiplier);
        TouchImageViewListener?.OnMove();
        ZoomFinishedListener?.OnZoomFinished();
    }

    private class DoubleTapListener : GestureDetector.SimpleOnGestureListener
    {
        private readonly TouchImageView _view;

        public DoubleTapListener(TouchImageView view)
        {
            _view = view;
        }

        public override bool OnDoubleTap(MotionEvent e)
        {
            _view.OnDoubleTap();
            return true;
        }
    }
}
