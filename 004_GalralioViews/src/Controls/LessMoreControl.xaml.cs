/*
 * Shows a view that can be cut to CollapsedHeight, with a tappable label below it that switches
 * between the collapsed and the full height. OnMeasure measures ContentView, decides whether the
 * label is needed, and stores the content and label heights in two fields. LayoutChildren then
 * places both children from those fields, so it relies on a measure pass having run first.
 * MainContent is moved into ContentView, and the label text follows IsExpanded through LessText
 * and MoreText. Tapping the label flips IsExpanded, runs MoreCommand when expanding, and
 * invalidates the layout so that measuring runs again.
 */
using System;
using System.Windows.Input;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    public partial class LessMoreControl : Layout<View>
    {
        /// <summary>
        /// The lowest height the label row gets. It is also the height constraint the label is
        /// measured with.
        /// </summary>
        private const int LessMoreLabelDefaultHeight = 30;

        public static readonly BindableProperty MainContentProperty =
            BindableObjectExtensions.Create<View, LessMoreControl>(
                nameof(MainContent), c => c.OnMainContentPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty LessTextProperty =
            BindableObjectExtensions.Create<string, LessMoreControl>(
                nameof(LessText), c => c.OnLessMoreTextPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty MoreTextProperty =
            BindableObjectExtensions.Create<string, LessMoreControl>(
                nameof(MoreText), c => c.OnLessMoreTextPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty MoreTextStyleProperty =
            BindableObjectExtensions.Create<Style, LessMoreControl>(
                nameof(MoreTextStyle), c => c.OnLessMoreTextStylePropertyChanged, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty MoreCommandProperty =
            BindableObjectExtensions.Create<ICommand, LessMoreControl>(nameof(MoreCommand), defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The content height from the last OnMeasure, already reduced to CollapsedHeight when
        /// collapsed.
        /// </summary>
        private double _contentViewHeight;
        /// <summary>
        /// The label row height from the last OnMeasure, never below LessMoreLabelDefaultHeight.
        /// </summary>
        private double _lessMoreLabelHeight;

        public LessMoreControl()
        {
            this.InitializeComponent();
            // IsExpanded starts false, so the label starts on MoreText. Later LessText or MoreText
            // changes refresh it through the property-changed callback.
            this.UpdateLessMoreText();
        }

        public View MainContent
        {
            get => (View)this.GetValue(MainContentProperty);
            set => this.SetValue(MainContentProperty, value);
        }

        /// <summary>
        /// Setting this from code changes neither the label text nor the layout; only the tap
        /// handler updates both.
        /// </summary>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// The content is cut to this height when collapsed, and it is also the threshold for
        /// showing the label. Left at 0, every content height passes, so the label always shows and
        /// the collapsed content gets 0 height.
        /// </summary>
        public int CollapsedHeight { get; set; }

        public string LessText
        {
            get => (string)this.GetValue(LessTextProperty);
            set => this.SetValue(LessTextProperty, value);
        }

        public string MoreText
        {
            get => (string)this.GetValue(MoreTextProperty);
            set => this.SetValue(MoreTextProperty, value);
        }

        public Style MoreTextStyle
        {
            get => (Style)this.GetValue(MoreTextStyleProperty);
            set => this.SetValue(MoreTextStyleProperty, value);
        }

        public ICommand MoreCommand
        {
            get => (ICommand)this.GetValue(MoreCommandProperty);
            set => this.SetValue(MoreCommandProperty, value);
        }

        /// <inheritdoc />
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            // The content gets the stored height, which is less than its natural height when
            // collapsed.
            LayoutChildIntoBoundingRegion(this.ContentView, new Rectangle(new Point(0, 0), new Size(this.Width, this._contentViewHeight)));

            if (!this.LessMoreLabel.IsVisible)
            {
                return;
            }

            // The label is placed directly under the content.
            LayoutChildIntoBoundingRegion(this.LessMoreLabel, new Rectangle(new Point(0, this._contentViewHeight), new Size(this.Width, this._lessMoreLabelHeight)));
        }

        /// <inheritdoc />
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            SizeRequest contentSizeRequest = this.ContentView.Measure(widthConstraint, heightConstraint, MeasureFlags.None);
            this._contentViewHeight = contentSizeRequest.Minimum.Height;

            // For example, with CollapsedHeight 100, content measuring 250 needs the label and
            // content measuring 60 does not. Content that is present but measures 0 also shows the
            // label.
            var needShowLessMoreButton = (this._contentViewHeight >= this.CollapsedHeight) || (this.ContentView.Content != null && this._contentViewHeight == 0);
            if (!this.IsExpanded && needShowLessMoreButton)
            {
                // Collapsing turns 250 into 100. Expanded content keeps its full measured height.
                this._contentViewHeight = this.CollapsedHeight;
            }

            var resultSizeRequestHeight = this._contentViewHeight;

            SizeRequest lessMoreLabelSizeRequest = this.LessMoreLabel
                .Measure(widthConstraint, LessMoreControl.LessMoreLabelDefaultHeight, MeasureFlags.None);
            // The margin is added by hand because MeasureFlags.None leaves it out of the result.
            // For example, 18 plus a vertical margin of 4 gives 22.
            this._lessMoreLabelHeight = lessMoreLabelSizeRequest.Minimum.Height + this.LessMoreLabel.Margin.VerticalThickness;
            // Example: 22 is raised to 30.
            this._lessMoreLabelHeight = Math.Max(this._lessMoreLabelHeight, LessMoreControl.LessMoreLabelDefaultHeight);

            // Room for the label is also added when the height is 0 even if the label stays
            // hidden, so a control with no content still requests 30. Example: 100 + 30 = 130.
            if (needShowLessMoreButton || (resultSizeRequestHeight == 0d))
            {
                resultSizeRequestHeight = resultSizeRequestHeight + this._lessMoreLabelHeight;
            }

            this.LessMoreLabel.IsVisible = needShowLessMoreButton;

            // The requested size and the minimum size are the same, both using the full width
            // constraint.
            return new SizeRequest(new Size(widthConstraint, resultSizeRequestHeight), new Size(widthConstraint, resultSizeRequestHeight));
        }

        /// <summary>
        /// ContentView is emptied when the old view goes away; setting MainContent to null leaves
        /// it empty. Invalidating reruns the measuring.
        /// </summary>
        private void OnMainContentPropertyChanged(View oldView, View newView)
        {
            if (oldView != null)
            {
                this.ContentView.Content = null;
            }

            if (newView != null)
            {
                this.ContentView.Content = newView;
            }

            this.InvalidateLayout();
        }

        private void OnLessMoreTextPropertyChanged(string oldValue, string newValue)
        {
            this.UpdateLessMoreText();
        }

        private void OnLessMoreTextStylePropertyChanged(Style oldValue, Style newValue)
        {
            // The new style is applied straight to the label.
            this.LessMoreLabel.Style = newValue;
        }

        private void LessMoreLabelTapped(object sender, EventArgs __)
        {
            // Expanding runs MoreCommand with a null parameter; collapsing runs nothing.
            this.IsExpanded = !this.IsExpanded;

            if (this.IsExpanded)
            {
                this.MoreCommand?.Execute(null);
            }

            this.UpdateLessMoreText();
            this.InvalidateLayout();
        }

        private void UpdateLessMoreText()
        {
            // When expanded the label offers LessText, and when collapsed it offers MoreText.
            this.LessMoreLabel.Text = this.IsExpanded ? this.LessText : this.MoreText;
        }
    }
}
