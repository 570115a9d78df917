/*
 * Shows a page whose item template draws each bound string as a bulleted row, with a fixed 14-unit
 * column for a large dot and a star column for the text. Label styles, colours and line height are
 * looked up in the page's resources first, then in the application's.
 */
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Controls;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
    public partial class DorviraEvaluationDescriptionPage : ToolbarContentPage<DorviraEvaluationDescriptionPageViewModel>
    {
        public DorviraEvaluationDescriptionPage() => InitializeComponent();

        /// <summary>
        /// Every read of this property builds a new DataTemplate, and its factory runs once per
        /// item, so each row gets its own grid and labels.
        /// </summary>
        private DataTemplate EvaluationLineTemplate => new DataTemplate(() =>
        {
            var grid = new LightGrid
            {
                Margin = new Thickness(0, -8, 0, -8),
                ColumnSpacing = 4
            };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 14 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var bulletLabel = new Label
            {
                Style = (Style)FindResource("MainLevel1LabelStyle"),
                TextColor = (Color)FindResource("TextPrimary"),
                Margin = new Thickness(0),
                FontSize = 32,
                VerticalOptions = LayoutOptions.Start,
                Text = "·"
            };
            Grid.SetColumn(bulletLabel, 0);
            grid.Children.Add(bulletLabel);

            var textLabel = new Label
            {
                Style = (Style)FindResource("MainLevel3LabelStyle"),
                TextColor = (Color)FindResource("TextPrimary"),
                Margin = new Thickness(0),
                LineHeight = (double)FindResource("SparceLineHeight")
            };
            Grid.SetColumn(textLabel, 1);
            // The path "." binds to the item itself, and OneTime means later changes to the item
            // are not shown.
            textLabel.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));
            grid.Children.Add(textLabel);

            return grid;
        });

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // If neither dictionary has the key, the application dictionary's indexer throws
            // instead of returning null.
            return Application.Current.Resources[key];
        }
    }
}
