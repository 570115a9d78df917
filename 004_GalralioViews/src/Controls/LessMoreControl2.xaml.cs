/*
 * Shows a hosted view clipped to a fixed collapsed height, with a tappable label that expands it
 * to full height or collapses it again. MainContent goes into the ContentView child. Its property
 * and binding-context changes, child measure invalidation, and changes to height, text or style
 * all lead to UpdateLayout. UpdateLayout re-measures and sets the content row height and the
 * label's visibility. Tapping the label flips IsExpanded, swaps the label between MoreText and
 * LessText, and runs MoreCommand only when expanding.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Extensions.Forms;
using Galralio.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LessMoreControl2 : LightGrid
    {
        public static readonly BindableProperty MainContentProperty = BindableObjectExtensions.Create<View, LessMoreControl2>(
            nameof(MainContent), c => c.OnMainContentPropertyChanged);

        public View MainContent
        {
            get => (View)GetValue(MainContentProperty);
            set => SetValue(MainContentProperty, value);
        }

        public static readonly BindableProperty LessTextProperty = BindableObjectExtensions.Create<string, LessMoreControl2>(
            nameof(LessText), c => c.OnLessMoreTextPropertyChanged);

        public string LessText
        {
            get => (string)GetValue(LessTextProperty);
            set => SetValue(LessTextProperty, value);
        }

        public static readonly BindableProperty MoreTextProperty = BindableObjectExtensions.Create<string, LessMoreControl2>(
            nameof(MoreText), c => c.OnLessMoreTextPropertyChanged);

        public string MoreText
        {
            get => (string)GetValue(MoreTextProperty);
            set => SetValue(MoreTextProperty, value);
        }

        public static readonly BindableProperty MoreTextStyleProperty = BindableObjectExtensions.Create<Style, LessMoreControl2>(
            nameof(MoreTextStyle), c => c.OnLessMoreTextStylePropertyChanged);

        public Style MoreTextStyle
        {
            get => (Style)GetValue(MoreTextStyleProperty);
            set => SetValue(MoreTextStyleProperty, value);
        }

        public static readonly BindableProperty MoreCommandProperty = BindableObjectExtensions.Create<ICommand, LessMoreControl2>(
            nameof(MoreCommand));

        public ICommand MoreCommand
        {
            get => (ICommand)GetValue(MoreCommandProperty);
            set => SetValue(MoreCommandProperty, value);
        }

        /// <summary>
        /// Total height for content plus label while collapsed; defaults to 0.
        /// </summary>
        public static readonly BindableProperty CollapsedHeightProperty = BindableObjectExtensions.Create(
            nameof(CollapsedHeight), (LessMoreControl2 c) => c.OnCollapsedContentHeightChanged, default(double));

        public double CollapsedHeight
        {
            get => (double)GetValue(CollapsedHeightProperty);
            set => SetValue(CollapsedHeightProperty, value);
        }

        public LessMoreControl2()
        {
            InitializeComponent();
            // IsExpanded starts false, so the label starts with MoreText, which is null until
            // bound.
            UpdateLessMoreText();
        }

        /// <summary>
        /// Setting this directly does not refresh the label or row height; the tap handler follows
        /// its change with UpdateLessMoreText.
        /// </summary>
        public bool IsExpanded
        {
            get;
            set;
        }

        protected override void OnChildMeasureInvalidated()
        {
            base.OnChildMeasureInvalidated();
            UpdateLayout();
        }

        void OnCollapsedContentHeightChanged(double oldValue, double newValue) => UpdateLayout();

        /// <summary>
        /// The old view is detached and unsubscribed before the new one is attached, so a replaced
        /// view no longer triggers relayout.
        /// </summary>
        void OnMainContentPropertyChanged(View oldView, View newView)
        {
            if (oldView != null)
            {
                ContentView.Content = null;
                oldView.PropertyChanged -= ContentViewBindingContextChanged;
                oldView.BindingContextChanged -= ContentViewBindingContextChanged;
            }

            if (newView != null)
            {
                ContentView.Content = newView;
                newView.PropertyChanged += ContentViewBindingContextChanged;
                newView.BindingContextChanged += ContentViewBindingContextChanged;
            }
            UpdateLayout();
        }

        /// <summary>
        /// Any property change on the content view, not just its binding context, re-runs the
        /// layout.
        /// </summary>
        void ContentViewBindingContextChanged(object _,  System.ComponentModel.PropertyChangedEventArgs __) => UpdateLayout();

        void ContentViewBindingContextChanged(object _, EventArgs __) => UpdateLayout();

        void OnLessMoreTextPropertyChanged(string oldValue, string newValue) => UpdateLessMoreText();

        void OnLessMoreTextStylePropertyChanged(Style oldValue, Style newValue)
        {
            LessMoreLabel.Style = newValue;
            UpdateLayout();
        }

        void LessMoreLabelTapped(object _, EventArgs __)
        {
            IsExpanded = !IsExpanded;

            if (IsExpanded)
            {
                // The command gets a null parameter and is not run when collapsing.
                MoreCommand?.Execute(null);
            }

            UpdateLessMoreText();
        }

        void UpdateLayout()
        {
            // Fallback used only when there is no MainContent: the label shows whenever it has
            // text.
            var isVisible = !string.IsNullOrEmpty(LessMoreLabel.Text);

            var lessMoreLabelSize = LessMoreLabel.Measure(Width, double.MaxValue);
            // A negative requested height is treated as 0 so it cannot enlarge the content row.
            var lessMoreLabelHeight = lessMoreLabelSize.Request.Height < 0 ? 0 : lessMoreLabelSize.Request.Height;

            var mainContentHeight = MainContent?.Measure(Width, double.MaxValue).Request.Height;

            if (mainContentHeight != null)
            {
                // With content, the label shows only if the content is taller than
                // CollapsedHeight. For example, with CollapsedHeight 100, content measuring 150
                // shows it and content measuring 90 hides it.
                isVisible = mainContentHeight > CollapsedHeight;
            }

            // The label takes its share of the collapsed height. For example, with CollapsedHeight
            // 100 and a 20-high label the row gets 80. With CollapsedHeight 10 it gets 0 rather
            // than -10.
            var contentHeight = Math.Max(0, CollapsedHeight - lessMoreLabelHeight);

            // When expanded, or when the content already fits, the row sizes to its content
            // instead of being clipped.
            var contentDefinitionGridLength =
                IsExpanded || !isVisible
                    ? GridLength.Auto
                    : new GridLength(contentHeight);

            LessMoreLabel.IsVisible = isVisible;
            ContentRow.Height = contentDefinitionGridLength;
        }

        void UpdateLessMoreText()
        {
            LessMoreLabel.Text =
                IsExpanded
                    ? LessText
                    : MoreText;
            // The label text feeds both its measured height and the fallback visibility, so the
            // layout is recomputed after every text change.
            UpdateLayout();
        }
    }
}
