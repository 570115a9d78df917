/*
 * Hosts one child view, set through an attached bindable property, as the layout's managed child.
 * Changing the property runs the callback, which swaps the previous view out of the child
 * collection and adds the new one. Measuring then defers to that view, and layout hands it the
 * full bounds.
 */
using System;
using Xamarin.Forms;
using Galralio.Views.Controls.UiKit.Layouts.Base;
using Size = Xamarin.Forms.Size;


namespace Galralio.Views.Controls.UiKit.Containers.Base;

public abstract class ControlContainerBase : ProtectedLayoutBase
{
    public static readonly BindableProperty InternalContentProperty =
        BindableProperty.CreateAttached(
            "InternalContent",
            typeof(View),
            typeof(ControlContainerBase),
            null,
            propertyChanged: OnContentPropertyChanged);


    private View? _internalContent;


    public static View? GetInternalContent(BindableObject view)
    {
        return (View?)view.GetValue(InternalContentProperty);
    }

    public static void SetInternalContent(BindableObject view, View value)
    {
        view.SetValue(InternalContentProperty, value);
    }


    private static void OnContentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        ((ControlContainerBase)bindable).ReplaceContent((View)newValue);
    }


    protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
    {
        if (_internalContent != null)
        {
            // The request includes the child's margins; with no content the base measurement
            // applies instead.
            return _internalContent.Measure(widthConstraint, heightConstraint, MeasureFlags.IncludeMargins);
        }
        return base.OnMeasure(widthConstraint, heightConstraint);
    }

    protected override void LayoutChildren(double x, double y, double width, double height)
    {
        // Null content is fine here because LayoutChild skips a null view.
        LayoutChild(_internalContent, new Rectangle(x, y, width, height));
    }


    private void ReplaceContent(View? content)
    {
        // Setting the same instance again returns here, so it is not removed and re-added.
        if (_internalContent == content)
        {
            return;
        }

        if (_internalContent != null && InternalChildren.Contains(_internalContent))
        {
            InternalChildren.Remove(_internalContent);
        }

        _internalContent = content;

        if (content != null)
        {
            InternalChildren.Add(content);
        }
    }
}
