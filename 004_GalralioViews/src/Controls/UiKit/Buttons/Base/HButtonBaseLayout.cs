/*
 * Holds a content view and an indicator view as overlapping children, and both are laid out into
 * the same full rectangle. Setting Content or Indicator removes the previous view from
 * InternalChildren and adds the new one, with content placed first in the child list. When both
 * views are set, measuring returns the visible content's size, or else the indicator's size.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Galralio.Views.Controls.UiKit.Layouts.Base;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Buttons.Base
{
    public class HButtonBaseLayout : ProtectedLayoutBase
    {
        private View _content;
        private View _indicator;

        public View Content
        {
            get => _content;
            set
            {
                // The old view is removed only if it is still a child, so a view that was taken
                // out elsewhere is not removed a second time.
                if (_content != null && InternalChildren.Contains(_content))
                {
                    InternalChildren.Remove(_content);
                }

                _content = value;

                if (value != null)
                {
                    // Inserting at index 0 keeps content ahead of the indicator in child order,
                    // whichever of the two is set first.
                    InternalChildren.Insert(0, value);
                }
            }
        }

        public View Indicator
        {
            get => _indicator;
            set
            {
                if (_indicator != null && InternalChildren.Contains(_indicator))
                {
                    InternalChildren.Remove(_indicator);
                }

                _indicator = value;

                if (value != null)
                {
                    InternalChildren.Add(value);
                }
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // With either view missing, measuring falls back to the base class.
            if (Content == null || Indicator == null)
            {
                return base.OnMeasure(widthConstraint, heightConstraint);
            }

            // Visible content sets the size; otherwise the indicator's request is used, even when
            // the indicator is hidden too.
            if (Content.IsVisible)
            {
                return Content.Measure(widthConstraint, heightConstraint, MeasureFlags.IncludeMargins);
            }

            return Indicator.Measure(widthConstraint, heightConstraint, MeasureFlags.IncludeMargins);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var rectangle = new Rectangle(x, y, width, height);

            // Both children get the same full rectangle and overlap, and each is then placed
            // within it by its own options and margins.
            if (Content != null)
            {
                LayoutChildIntoBoundingRegion(Content, rectangle);
            }

            if (Indicator != null)
            {
                LayoutChildIntoBoundingRegion(Indicator, rectangle);
            }
        }
    }
}
