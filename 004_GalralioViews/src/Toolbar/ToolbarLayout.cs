/*
 * Arranges up to four views as a toolbar: a leading view on the left, a tailing view on the right,
 * a title between them, and a full-width footer below the header row. Setting one of the four view
 * properties swaps the old child for the new one in the layout's children. CalculateLayout
 * measures the children into a LayoutInformation cache, which OnMeasure and LayoutChildren reuse
 * while the size is unchanged. Property changes and child measure invalidation discard that cache.
 */
namespace Galralio.Views.Toolbar;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;


public class ToolbarLayout : Xamarin.Forms.Layout
{
    #region Constants
    /// <summary>
    /// Read once when the type is initialized, so later changes in DisplayHelper are not seen here.
    /// </summary>
    static readonly double DefaultHeaderHeight = Galralio.Common.Helpers.DisplayHelper.DefaultHeightTabBar;
    #endregion
    #region BindableProperties
    /// <summary>
    /// Each of the four view properties forwards old and new view to ChangeView with a fixed
    /// preferred child index: leading 0, tailing 1, title 2, footer 3.
    /// </summary>
    public static readonly BindableProperty TitleViewProperty = BindableProperty.Create(
        nameof(TitleView),
        typeof(View),
        typeof(ToolbarLayout),
        defaultBindingMode: BindingMode.TwoWay,
        validateValue: null,
        propertyChanged: OnTitleViewPropertyChanged,
        propertyChanging: null,
        coerceValue: null,
        defaultValueCreator: null);
    public static readonly BindableProperty LeadingViewProperty = BindableProperty.Create(
        nameof(LeadingView),
        typeof(View),
        typeof(ToolbarLayout),
        defaultBindingMode: BindingMode.TwoWay,
        validateValue: null,
        propertyChanged: OnLeadingViewPropertyChanged,
        propertyChanging: null,
        coerceValue: null,
        defaultValueCreator: null);
    public static readonly BindableProperty TailingViewProperty = BindableProperty.Create(
        nameof(TailingView),
        typeof(View),
        typeof(ToolbarLayout),
        defaultBindingMode: BindingMode.TwoWay,
        validateValue: null,
        propertyChanged: OnTailingViewPropertyChanged,
        propertyChanging: null,
        coerceValue: null,
        defaultValueCreator: null);
    public static readonly BindableProperty FooterViewProperty = BindableProperty.Create(
        nameof(FooterView),
        typeof(View),
        typeof(ToolbarLayout),
        defaultBindingMode: BindingMode.TwoWay,
        validateValue: null,
        propertyChanged: OnFooterViewPropertyChanged,
        propertyChanging: null,
        coerceValue: null,
        defaultValueCreator: null);

    /// <summary>
    /// Defaults to true. While set, the header row has the fixed DefaultHeaderHeight, and leading
    /// and tailing are measured against it. When false, the row is as tall as the tallest of
    /// leading, tailing and title.
    /// </summary>
    public static readonly BindableProperty HasDefaultHeaderHeightProperty = BindableProperty.Create(
        nameof(HasDefaultHeaderHeight),
        typeof(bool),
        typeof(ToolbarLayout),
        true,
        defaultBindingMode: BindingMode.TwoWay,
        validateValue: null,
        propertyChanged: OnHasDefaultHeaderHeightPropertyChanged,
        propertyChanging: null,
        coerceValue: null,
        defaultValueCreator: null);
    /// <summary>
    /// Defaults to false. When true, the title fills the whole gap between leading and tailing
    /// instead of being centered at its measured width.
    /// </summary>
    public static readonly BindableProperty FillTitleViewHorizontalProperty = BindableProperty.Create(
        nameof(FillTitleViewHorizontal),
        typeof(bool),
        typeof(ToolbarLayout),
        false,
        defaultBindingMode: BindingMode.TwoWay,
        validateValue: null,
        propertyChanged: OnFillCenterContentPropertyChanged,
        propertyChanging: null,
        coerceValue: null,
        defaultValueCreator: null);
    #endregion
    #region Variables
    /// <summary>
    /// True only during a swap in ChangeView, so removing the old view does not invalidate the
    /// layout by itself.
    /// </summary>
    bool _preventChildRemoveInvalidating = false;
    /// <summary>
    /// Replaced with a fresh instance, not cleared, whenever the layout or a child's measure is
    /// invalidated.
    /// </summary>
    LayoutInformation _layoutInformation = new LayoutInformation();
    #endregion

    #region Properties
    /// <summary>
    /// The cast throws if Children is not an ObservableCollection at runtime.
    /// </summary>
    ObservableCollection<Element> InternalChildren => (ObservableCollection<Element>)Children;
    #endregion

    #region Properties
    public View TitleView
    {
        get => (View)GetValue(TitleViewProperty);
        set => SetValue(TitleViewProperty, value);
    }
    public View LeadingView
    {
        get => (View)GetValue(LeadingViewProperty);
        set => SetValue(LeadingViewProperty, value);
    }
    public View TailingView
    {
        get => (View)GetValue(TailingViewProperty);
        set => SetValue(TailingViewProperty, value);
    }
    public View FooterView
    {
        get => (View)GetValue(FooterViewProperty);
        set => SetValue(FooterViewProperty, value);
    }

    public bool HasDefaultHeaderHeight
    {
        get => (bool)GetValue(HasDefaultHeaderHeightProperty);
        set => SetValue(HasDefaultHeaderHeightProperty, value);
    }
    public bool FillTitleViewHorizontal
    {
        get => (bool)GetValue(FillTitleViewHorizontalProperty);
        set => SetValue(FillTitleViewHorizontalProperty, value);
    }
    #endregion

    #region Property methods
    static void OnLeadingViewPropertyChanged(
        BindableObject bindable,
        object oldvalue,
        object newvalue) =>
            ((ToolbarLayout)bindable).ChangeView((View)oldvalue, (View)newvalue, 0);

    static void OnTailingViewPropertyChanged(
        BindableObject bindable,
        object oldvalue,
        object newvalue) =>
            ((ToolbarLayout)bindable).ChangeView((View)oldvalue, (View)newvalue, 1);

    static void OnTitleViewPropertyChanged(
        BindableObject bindable,
        object oldvalue,
        object newvalue) =>
            ((ToolbarLayout)bindable).ChangeView((View)oldvalue, (View)newvalue, 2);

    static void OnFooterViewPropertyChanged(
        BindableObject bindable,
        object oldvalue,
        object newvalue) =>
            ((ToolbarLayout)bindable).ChangeView((View)oldvalue, (View)newvalue, 3);

    /// <summary>
    /// Both flags change measurement, so they only invalidate; the cache reset happens in
    /// InvalidateLayout.
    /// </summary>
    static void OnHasDefaultHeaderHeightPropertyChanged(
        BindableObject bindable,
        object oldvalue,
        object newvalue) =>
            ((ToolbarLayout)bindable).InvalidateLayout();

    static void OnFillCenterContentPropertyChanged(
        BindableObject bindable,
        object oldvalue,
        object newvalue) =>
            ((ToolbarLayout)bindable).InvalidateLayout();
    #endregion

    #region Methods
    protected override SizeRequest OnMeasure(
        double widthConstraint,
        double heightConstraint)
    {
        // A fresh LayoutInformation has a 0 by 0 Constraint, so after invalidation any other
        // constraint forces a new measurement.
        if (_layoutInformation.Constraint.Width != widthConstraint || _layoutInformation.Constraint.Height != heightConstraint)
        {
            CalculateLayout(_layoutInformation, widthConstraint, heightConstraint);
        }

        return new SizeRequest(_layoutInformation.Bounds.Size);
    }
    protected override void InvalidateLayout()
    {
        // Dropping the cache makes the next OnMeasure or LayoutChildren call measure the children
        // again.
        _layoutInformation = new LayoutInformation();
        base.InvalidateLayout();
    }
    protected override void OnChildMeasureInvalidated()
    {
        // A child's size changed, so cached sizes may be stale even with the same constraints.
        _layoutInformation = new LayoutInformation();
        base.OnChildMeasureInvalidated();
    }
    protected override bool ShouldInvalidateOnChildRemoved(
        View child)
    {
        if (_preventChildRemoveInvalidating) return false;
        return base.ShouldInvalidateOnChildRemoved(child);
    }
    protected override void LayoutChildren(
        double x,
        double y,
        double width,
        double height)
    {
        // Bounds height is header plus footer, so a layout pass given exactly the measured size
        // reuses the cached measurement.
        if (width != _layoutInformation.Bounds.Width || height != _layoutInformation.Bounds.Height)
        {
            CalculateLayout(_layoutInformation, width, height);
        }

        // TopPadding is never assigned by CalculateLayout, so it stays 0 and every header view
        // starts at the top.
        LeadingView?.Layout(new Rectangle(
            0,
            _layoutInformation.TopPadding,
            _layoutInformation.LeadingWidth,
            _layoutInformation.HeaderHeight));

        TailingView?.Layout(new Rectangle(
            width - _layoutInformation.TailingWidth,
            _layoutInformation.TopPadding,
            _layoutInformation.TailingWidth,
            _layoutInformation.HeaderHeight));

        if (TitleView != null)
        {
            double minLeft, maxRight;
            if (FillTitleViewHorizontal)
            {
                minLeft = _layoutInformation.LeadingWidth;
                maxRight = width - _layoutInformation.TailingWidth;
            }
            else
            {
                // Example: width 400, leading 120, tailing 40, title 200 give minLeft 100 and
                // maxRight 300. Because 100 is below 120, both edges shift by 20 to 120 and 320,
                // which stays inside the tailing edge at 360.
                minLeft = width / 2 - _layoutInformation.TitleWidth / 2;
                maxRight = minLeft + _layoutInformation.TitleWidth;

                // Pushes a centered title right when it overlaps the leading view, capping its
                // right edge at the tailing view.
                if (minLeft < _layoutInformation.LeadingWidth)
                {
                    double shift = _layoutInformation.LeadingWidth - minLeft;
                    minLeft += shift;
                    maxRight = Math.Min(maxRight + shift, width - _layoutInformation.TailingWidth);
                }
                // Then pulls it left when it overlaps the tailing view, stopping at the leading
                // edge; if both clamps apply, the title is squeezed into the gap.
                if (maxRight > width - _layoutInformation.TailingWidth)
                {
                    double shift = maxRight - (width - _layoutInformation.TailingWidth);
                    minLeft = Math.Max(minLeft - shift, _layoutInformation.LeadingWidth);
                    maxRight -= shift;
                }
            }
            // FromLTRB takes a bottom edge, so the title's height is HeaderHeight minus
            // TopPadding.
            TitleView.Layout(Rectangle.FromLTRB(
                minLeft, _layoutInformation.TopPadding,
                maxRight, _layoutInformation.HeaderHeight));
        }

        FooterView?.Layout(new Rectangle(
            0,
            _layoutInformation.TopPadding + _layoutInformation.HeaderHeight,
            width,
            _layoutInformation.FooterHeight));
    }
    void CalculateLayout(
        LayoutInformation layout,
        double widthConstraint,
        double heightConstraint)
    { 
        // A negative width is replaced with the display width, and that substituted width is what
        // Constraint and Bounds store.
        if (widthConstraint < 0)
        {
            widthConstraint = Galralio.Common.Helpers.DisplayHelper.Width;
        }

        // -1 leaves the height unconstrained when there is no fixed header height.
        double headerConstraint = HasDefaultHeaderHeight ? DefaultHeaderHeight : -1;

        var leadingSize = LeadingView?.Measure(
                 widthConstraint,
                 headerConstraint,
                 MeasureFlags.None).Request ?? new Size();

        var tailingViewSize = TailingView?.Measure(
            widthConstraint,
            headerConstraint,
            MeasureFlags.None).Request ?? new Size();

        // Example: width 400 with leading 120 and tailing 40 leaves 240. The result is negative
        // when leading and tailing together exceed the width.
        var maxTitleWidth = (
            widthConstraint - leadingSize.Width - tailingViewSize.Width);
        // The title is measured against the full height constraint, not the header constraint.
        var titleViewSize = TitleView?.Measure(
            maxTitleWidth,
            heightConstraint,
            MeasureFlags.None).Request ?? new Size();

        // Example without the fixed height: leading 44, tailing 40 and title 30 give 44. Absent
        // views count as 0.
        var headerHeight = HasDefaultHeaderHeight ? DefaultHeaderHeight : new[]
        {
            leadingSize.Height,
            tailingViewSize.Height,
            titleViewSize.Height
        }.Max();

        // The footer gets the full width and an unconstrained height, and its height is added
        // below the header.
        var footerViewSize = FooterView?.Measure(
            widthConstraint,
            -1,
            MeasureFlags.None).Request ?? new Size();

        var height = headerHeight + footerViewSize.Height;

        layout.Constraint = new Size(widthConstraint, heightConstraint);
        layout.Bounds = new Rectangle(0, 0, widthConstraint, height);
        layout.HeaderHeight = headerHeight;
        layout.LeadingWidth = leadingSize.Width;
        layout.TailingWidth = tailingViewSize.Width;
        // Caps the stored title width at the gap, so centering in LayoutChildren starts from a
        // width no wider than the space between leading and tailing.
        layout.TitleWidth = Math.Min(titleViewSize.Width, maxTitleWidth);
        layout.FooterHeight = footerViewSize.Height;
    }
    void ChangeView(
        View oldView,
        View newView,
        int defaultIndex)
    {
        // Only a swap to a non-null view suppresses invalidation for the removal. Clearing a slot
        // with null lets the removal invalidate as usual.
        if (newView != null)
        {
            _preventChildRemoveInvalidating = true;
        }
        if (oldView != null && InternalChildren.Contains(oldView))
        {
            InternalChildren.Remove(oldView);
        }
        // Reset right after the removal, so removals done by other code invalidate normally.
        _preventChildRemoveInvalidating = false;
        if (newView != null)
        {
            // The index is only a preferred position. When fewer children exist, the view is
            // appended, so the final order depends on the order in which the properties were set.
            if (defaultIndex >= InternalChildren.Count)
            {
                InternalChildren.Add(newView);
            }
            else
            {
                InternalChildren.Insert(defaultIndex, newView);
            }
        }
    }
    #endregion

    #region LayoutInformation
    /// <summary>
    /// Holds the sizes that CalculateLayout measured, for OnMeasure and LayoutChildren to reuse.
    /// Every value defaults to 0.
    /// </summary>
    private class LayoutInformation
    {
        public Size Constraint { get; set; }
        public Rectangle Bounds { get; set; }
        public double TopPadding { get; set; }
        public double HeaderHeight { get; set; }
        public double LeadingWidth { get; set; }
        public double TitleWidth { get; set; }
        public double TailingWidth { get; set; }
        public double FooterHeight { get; set; }
    }
    #endregion
}
