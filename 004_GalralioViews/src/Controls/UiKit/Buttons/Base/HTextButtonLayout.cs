/*
 * Lays out an optional leading view, a content view and an optional trailing view in a row, with
 * the side views placed against content's left and right edges. OnMeasure and LayoutChildren both
 * get their sizes from RequestLayoutInfo. It measures the side views first, gives content the
 * width they leave, and stores the result in _layoutCache for that exact width and height
 * constraint. The cache is emptied whenever a child's measure or the layout is invalidated. Change
 * callbacks on the slot properties keep InternalChildren in step through ReplaceView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Galralio.Views.Controls.UiKit.Layouts.Base;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Buttons.Base
{
    public class HTextButtonLayout : ProtectedLayoutBase
    {
        /// <summary>
        /// The change callbacks for this property, Trailing and Content all go through ReplaceView,
        /// each with its own insert position.
        /// </summary>
        public static readonly BindableProperty LeadingProperty = BindableProperty.Create(
            nameof(Leading),
            typeof(View),
            typeof(HTextButtonLayout),
            null,
            BindingMode.OneWay,
            defaultValueCreator: null,
            propertyChanged: OnLeadingChanged);

        public static readonly BindableProperty TrailingProperty = BindableProperty.Create(
            nameof(Trailing),
            typeof(View),
            typeof(HTextButtonLayout),
            null,
            BindingMode.OneWay,
            defaultValueCreator: null,
            propertyChanged: OnTrailingChanged);

        public static readonly BindableProperty ContentProperty = BindableProperty.Create(
            nameof(Content),
            typeof(View),
            typeof(HTextButtonLayout),
            null,
            BindingMode.OneWay,
            defaultValueCreator: null,
            propertyChanged: OnContentChanged);

        /// <summary>
        /// This property has no change callback; OnPropertyChanged handles it instead.
        /// </summary>
        public static readonly BindableProperty KeepContentInCenterProperty = BindableProperty.Create(
            nameof(KeepContentInCenter),
            typeof(bool),
            typeof(HTextButtonLayout),
            false);

        /// <summary>
        /// Holds one entry per distinct constraint pair since the last invalidation, so it grows
        /// with each new pair until it is cleared.
        /// </summary>
        private readonly List<LayoutInformation> _layoutCache = new List<LayoutInformation>();

        public View Leading
        {
            get => (View)GetValue(LeadingProperty);
            set => SetValue(LeadingProperty, value);
        }

        public View Trailing
        {
            get => (View)GetValue(TrailingProperty);
            set => SetValue(TrailingProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool KeepContentInCenter
        {
            get => (bool)GetValue(KeepContentInCenterProperty);
            set => SetValue(KeepContentInCenterProperty, value);
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // The centring mode changes only where children are placed, so invalidating the
            // layout, which also empties the cache, is enough to re-arrange them.
            if (propertyName == nameof(KeepContentInCenter))
            {
                InvalidateLayout();
            }
        }

        /// <inheritdoc />
        protected override void OnChildMeasureInvalidated()
        {
            // A child's size may have changed, so stale measurements are dropped before the base
            // class triggers a new measure.
            _layoutCache.Clear();
            base.OnChildMeasureInvalidated();
        }

        /// <inheritdoc />
        protected override void InvalidateLayout()
        {
            _layoutCache.Clear();
            base.InvalidateLayout();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var layoutInformation = RequestLayoutInfo(widthConstraint, heightConstraint);
            // Width is the side widths plus content capped at the room left; for a constraint of
            // 200 with leading 20, trailing 30 and content wanting 180, that is 20 + 30 + min(180,
            // 150) = 200. Height is the tallest of the three.
            return new SizeRequest(new Size(
                layoutInformation.LeadingSize.Width + layoutInformation.TrailingSize.Width
                                                   + Math.Min(
                                                       layoutInformation.ContentSize.Width,
                                                       layoutInformation.MaxContentWidth),
                new[] { layoutInformation.LeadingSize.Height, layoutInformation.TrailingSize.Height, layoutInformation.ContentSize.Height }.Max()));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var layoutInformation = RequestLayoutInfo(width, height);
            // Adding the shortfall only when it is negative makes this min(content width, width -
            // leading - trailing), so content shrinks to fit but never grows past its request.
            var contentWidth = layoutInformation.ContentSize.Width + Math.Min(0, width - layoutInformation.LeadingSize.Width - layoutInformation.TrailingSize.Width - layoutInformation.ContentSize.Width);
            // Content starts centred across the full width.
            var contentX = width / 2 - contentWidth / 2;
            // Content stays centred in the whole width and moves only if it would overlap a side
            // view. With width 200, leading 20, trailing 0 and content 100, it stays at 50 and
            // leading sits from 30 to 50.
            if (KeepContentInCenter)
            {
                if (contentX < layoutInformation.LeadingSize.Width)
                {
                    contentX = layoutInformation.LeadingSize.Width;
                }

                if (contentX + contentWidth > width - layoutInformation.TrailingSize.Width)
                {
                    contentX = width - layoutInformation.TrailingSize.Width - contentWidth;
                }
            }
            else
            {
                // Shifting by half of leading minus trailing centres the whole group instead; with
                // the same numbers, content moves from 50 to 60, so leading plus content spans 40
                // to 160.
                contentX += layoutInformation.LeadingSize.Width / 2;
                contentX -= layoutInformation.TrailingSize.Width / 2;
            }

            if (Content != null)
            {
                LayoutChildIntoBoundingRegion(Content, new Rectangle(contentX, y, contentWidth, height));
            }

            // Each side view takes its measured width and the full height, so a hidden side view
            // gets a zero-width rectangle.
            if (Leading != null)
            {
                LayoutChildIntoBoundingRegion(Leading, new Rectangle(contentX - layoutInformation.LeadingSize.Width, y, layoutInformation.LeadingSize.Width, height));
            }

            if (Trailing != null)
            {
                LayoutChildIntoBoundingRegion(Trailing, new Rectangle(contentX + contentWidth, y, layoutInformation.TrailingSize.Width, height));
            }
        }

        private LayoutInformation RequestLayoutInfo(double width, double height)
        {
            // Lookup uses exact double equality on both constraint values.
            var info = _layoutCache.FirstOrDefault(p => p.Constraint.Width == width && p.Constraint.Height == height);
            if (info != null)
            {
                return info;
            }

            Size leadingSize = Size.Zero;
            Size trailingSize = Size.Zero;
            Size contentSize = Size.Zero;

            // Hidden side views reserve no width, but content is measured even when it is hidden.
            if (Leading != null && Leading.IsVisible)
            {
                leadingSize = Leading.Measure(width, height, MeasureFlags.IncludeMargins).Request;
            }

            if (Trailing != null && Trailing.IsVisible)
            {
                trailingSize = Trailing.Measure(width, height, MeasureFlags.IncludeMargins).Request;
            }

            // OnMeasure uses this same remaining width as its cap on content width.
            var maxContentWidth = width - leadingSize.Width - trailingSize.Width;
            if (Content != null)
            {
                contentSize = Content.Measure(maxContentWidth, height, MeasureFlags.IncludeMargins).Request;
            }

            info = new LayoutInformation
            {
                Constraint = new Size(width, height),
                LeadingSize = leadingSize,
                TrailingSize = trailingSize,
                ContentSize = contentSize,
                MaxContentWidth = maxContentWidth
            };

            _layoutCache.Add(info);
            return info;
        }

        private static void OnLeadingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((HTextButtonLayout)bindable).ReplaceView((View)oldValue, (View)newValue, 0);
        }

        private static void OnTrailingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((HTextButtonLayout)bindable).ReplaceView((View)oldValue, (View)newValue, 1);
        }

        private static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((HTextButtonLayout)bindable).ReplaceView((View)oldValue, (View)newValue, 2);
        }

        private void ReplaceView(View oldView, View newView, int position)
        {
            if (oldView != null && InternalChildren.Contains(oldView))
            {
                InternalChildren.Remove(oldView);
            }

            // A view that is already a child is skipped, so it is never added twice.
            if (newView != null && !InternalChildren.Contains(newView))
            {
                // The position is clamped into the current list; for example, adding Content first
                // into an empty list gives index 0, then Leading goes to 0, then Trailing to 1,
                // which gives Leading, Trailing, Content.
                position = Math.Max(0, Math.Min(position, InternalChildren.Count - 1));
                InternalChildren.Insert(position, newView);
            }
        }
    }

    /// <summary>
    /// Holds the result of one measuring pass: the constraint used, each slot's requested size
    /// including margins, and the width left for content.
    /// </summary>
    internal class LayoutInformation
    {
        public Size Constraint { get; set; }

        public Size LeadingSize { get; set; }

        public Size TrailingSize { get; set; }

        public Size ContentSize { get; set; }

        public double MaxContentWidth { get; set; }
    }
}
