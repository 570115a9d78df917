/*
 * Builds the row template for a list of feature strings on the current-tariff page, where each
 * item becomes a two-column grid with a fixed glyph icon on the left and the item's text on the
 * right. Styles, colors and line height come from FindResource, which looks in the page's own
 * resources first and then in the application-wide dictionary.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.Forms;


namespace Galralio.Views.Pages.Tariffs
{
    public partial class CurrentTariffPage : ToolbarContentPage<CurrentTariffPageViewModel>
    {
        internal DataTemplate CreateFeatureItemTemplate()
        {
            // The factory runs once for each rendered item, so every row gets its own grid and
            // labels.
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                // The Auto column fits the icon, and the Star column gives the text all remaining
                // width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var iconLabel = new Label
                {
                    Style = (Style)FindResource("IconLabelStyle"),
                    Margin = new Thickness(0, 6, 8, 6),
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Start,
                    TextColor = (Color)FindResource("TextPrimary"),
                    Text = "\uE841"
                };
                Grid.SetRow(iconLabel, 0);
                Grid.SetColumn(iconLabel, 0);
                grid.Children.Add(iconLabel);

                var textLabel = new Label
                {
                    Style = (Style)FindResource("BodyLarge"),
                    LineHeight = (double)FindResource("SparceLineHeight"),
                    TextColor = (Color)FindResource("TextPrimary")
                };
                Grid.SetRow(textLabel, 0);
                Grid.SetColumn(textLabel, 1);
                // Path "." binds to the item itself, so each item is expected to be the display
                // string, and OneTime ignores later changes.
                textLabel.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));
                grid.Children.Add(textLabel);

                return grid;
            });
        }

        private object FindResource(string key)
        {
            // Page-level entries win over application-level ones with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources[key];
        }
    }
}
