/*
 * Native ViewGroup hosting one Xamarin.Forms renderer. Setting Child swaps the hosted native view.
 * Measuring lays the Forms element out at the available width with unbounded height, and layout
 * asks the renderer to update its view.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Galralio.Droid.Renderers.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Galralio.Droid.Views.Controls;

public class RendererViewContainer : ViewGroup
{
    private IVisualElementRenderer _child;

    public RendererViewContainer(IntPtr p, JniHandleOwnership o) : base(p, o)
    { }

    public RendererViewContainer(Context context) : base(context)
    {}

    public IVisualElementRenderer Child
    {
        set
        {
            // The old view is removed before the new one is added, so this setter keeps at most
            // one renderer view inside. Setting null just clears it.
            if (_child != null)
            {
                RemoveView(_child.View);
            }

            _child = value;

            if (value != null)
            {
                AddView(value.View);
            }
        }
    }

    protected override void OnLayout(bool changed, int l, int t, int r, int b)
    {
        if (_child == null)
        {
            return;
        }

        _child.UpdateLayout();
    }

    protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
        if (_child?.Element == null)
        {
            SetMeasuredDimension(0, 0);
            return;
        }

        var element = _child.Element;

        var context = Context;

        // The width is read from the spec in pixels and converted to dp, the unit Forms measures
        // in. The spec's mode is ignored.
        var width = (int)context.FromPixels(MeasureSpecFactory.GetSize(widthMeasureSpec));

        var measure = element.Measure(width, double.PositiveInfinity, MeasureFlags.IncludeMargins);

        Xamarin.Forms.Layout.LayoutChildIntoBoundingRegion(element, new Rectangle(0, 0, width, measure.Request.Height));

        // Both dimensions are converted back to pixels and marked Exactly. For example, 360 dp at
        // density 2 gives 720 px.
        var widthSpec = MeasureSpecFactory.MakeMeasureSpec((int)context.ToPixels(width), MeasureSpecMode.Exactly);
        var heightSpec = MeasureSpecFactory.MakeMeasureSpec((int)context.ToPixels(measure.Request.Height),
            MeasureSpecMode.Exactly);

        _child.View.Measure(widthSpec, heightSpec);

        SetMeasuredDimension(widthSpec, heightSpec);
    }
}
