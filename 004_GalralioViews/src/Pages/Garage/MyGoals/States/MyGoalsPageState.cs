/*
 * Lays out up to five optional views in one column of a five-row grid: each bindable property owns
 * a fixed row, and its change handler moves views in and out of Children through Place. Rows 0, 1,
 * 3 and 4 are sized to their content and row 2 takes the remaining height, so the content view
 * stretches while the others hug their views.
 */
using Xamarin.Forms;

namespace Galralio.Views.Pages.Garage.MyGoals.States
{
    /// <summary>
    /// Layout of a page's states (TPage: the page it lays out): the warning on top, then the
    /// header, the content filling the rest, the footer and the button at the bottom.
    /// </summary>
    public class MyGoalsPageState<TPage> : Grid where TPage : Page
    {
        /// <summary>
        /// Rows are Warning 0, HeaderContent 1, Content 2, FooterContent 3 and ButtonContent 4; a
        /// handler runs only when the value changes, so assigning the same view again does nothing.
        /// </summary>
        public static readonly BindableProperty WarningProperty =
            BindableProperty.Create(nameof(Warning), typeof(View), typeof(MyGoalsPageState<TPage>),
                propertyChanged: (b, o, n) => ((MyGoalsPageState<TPage>)b).Place((View)o, (View)n, 0));

        public static readonly BindableProperty HeaderContentProperty =
            BindableProperty.Create(nameof(HeaderContent), typeof(View), typeof(MyGoalsPageState<TPage>),
                propertyChanged: (b, o, n) => ((MyGoalsPageState<TPage>)b).Place((View)o, (View)n, 1));

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(MyGoalsPageState<TPage>),
                propertyChanged: (b, o, n) => ((MyGoalsPageState<TPage>)b).Place((View)o, (View)n, 2));

        public static readonly BindableProperty FooterContentProperty =
            BindableProperty.Create(nameof(FooterContent), typeof(View), typeof(MyGoalsPageState<TPage>),
                propertyChanged: (b, o, n) => ((MyGoalsPageState<TPage>)b).Place((View)o, (View)n, 3));

        public static readonly BindableProperty ButtonContentProperty =
            BindableProperty.Create(nameof(ButtonContent), typeof(View), typeof(MyGoalsPageState<TPage>),
                propertyChanged: (b, o, n) => ((MyGoalsPageState<TPage>)b).Place((View)o, (View)n, 4));

        public MyGoalsPageState()
        {
            // With no row spacing, an unset or empty Auto row collapses to zero height and leaves
            // no gap.
            RowSpacing = 0;
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }

        public View Warning
        {
            get => (View)GetValue(WarningProperty);
            set => SetValue(WarningProperty, value);
        }

        public View HeaderContent
        {
            get => (View)GetValue(HeaderContentProperty);
            set => SetValue(HeaderContentProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public View FooterContent
        {
            get => (View)GetValue(FooterContentProperty);
            set => SetValue(FooterContentProperty, value);
        }

        public View ButtonContent
        {
            get => (View)GetValue(ButtonContentProperty);
            set => SetValue(ButtonContentProperty, value);
        }

        /// <summary>
        /// Removes the previous view before adding the new one, so a row holds at most the
        /// property's current view; e.g. HeaderContent going from A to B removes A and puts B at
        /// column 0, row 1, and null removes without adding.
        /// </summary>
        private void Place(View oldView, View newView, int row)
        {
            if (oldView != null)
            {
                Children.Remove(oldView);
            }

            if (newView != null)
            {
                Children.Add(newView, 0, row);
            }
        }
    }
}
