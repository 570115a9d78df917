/*
 * Stacks a spinner, a title and a percentage line, and ties the whole view to IsEnabled: enabled
 * means shown with the spinner running, disabled means hidden and stopped. Title and
 * PercentageText reach the labels through bindings to the view itself.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    /// <summary>
    /// Loading state of a list: a spinner with a title and the loaded percentage. Shown while
    /// IsEnabled is true (SearchResultPage binds it to the first items' loading).
    /// </summary>
    public class LoadingView : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(LoadingView));

        public static readonly BindableProperty PercentageTextProperty =
            BindableProperty.Create(nameof(PercentageText), typeof(string), typeof(LoadingView));

        private readonly ActivityIndicator _indicator;

        public LoadingView()
        {
            _indicator = new ActivityIndicator { HorizontalOptions = LayoutOptions.Center };

            var title = new Label { HorizontalTextAlignment = TextAlignment.Center };
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            var percentage = new Label { HorizontalTextAlignment = TextAlignment.Center };
            percentage.SetBinding(Label.TextProperty, new Binding(nameof(PercentageText), source: this));

            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Children = { _indicator, title, percentage }
            };

            // The override below reacts only to changes, so the starting state is applied here;
            // IsEnabled defaults to true, so a new view is visible and spinning.
            UpdateState();
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string PercentageText
        {
            get => (string)GetValue(PercentageTextProperty);
            set => SetValue(PercentageTextProperty, value);
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Every change still goes through the base call, which raises PropertyChanged; only
            // IsEnabled also updates the visible state.
            if (propertyName == IsEnabledProperty.PropertyName)
            {
                UpdateState();
            }
        }

        private void UpdateState()
        {
            // IsVisible and IsRunning always follow IsEnabled together, so a hidden view never
            // keeps its indicator running.
            IsVisible = IsEnabled;
            _indicator.IsRunning = IsEnabled;
        }
    }
}
