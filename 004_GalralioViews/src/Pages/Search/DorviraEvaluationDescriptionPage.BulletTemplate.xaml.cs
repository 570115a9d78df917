/*
 * Builds, in code, the item template for a bulleted description list: each item becomes a
 * two-column grid with a bullet glyph and a label showing the item itself. Styles and colors come
 * from the page's resources first, then the application's.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base;
using Galralio.Views.Controls;

using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(DorviraEvaluationDescriptionPageViewModel), new string[] { })]
    public partial class DorviraEvaluationDescriptionPage : ToolbarContentPage<DorviraEvaluationDescriptionPageViewModel>
    {
        private DataTemplate CreateDescriptionItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new LightGrid();
                // Negative top and bottom margins pull consecutive rows closer together.
                grid.SetValue(View.MarginProperty, new Thickness(0, -8, 0, -8));
                // "14,*" gives the bullet a fixed 14-unit column and the text all remaining width.
                grid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("14,*"));
                grid.SetValue(Grid.ColumnSpacingProperty, 4d);

                var bulletLabel = new Label();
                Grid.SetColumn(bulletLabel, 0);
                bulletLabel.Style = GetStaticResource<Style>("MainLevel1LabelStyle");
                bulletLabel.TextColor = GetStaticResource<Color>("TextPrimary");
                bulletLabel.Margin = new Thickness(0);
                // Start keeps the enlarged dot at the top when the text wraps.
                bulletLabel.FontSize = 32;
                bulletLabel.VerticalOptions = LayoutOptions.Start;
                bulletLabel.Text = "·";
                grid.Children.Add(bulletLabel);

                var textLabel = new Label();
                Grid.SetColumn(textLabel, 1);
                textLabel.Style = GetStaticResource<Style>("MainLevel3LabelStyle");
                textLabel.TextColor = GetStaticResource<Color>("TextPrimary");
                textLabel.Margin = new Thickness(0);
                // Path "." binds to the item itself; OneTime ignores later changes.
                textLabel.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));
                grid.Children.Add(textLabel);

                return grid;
            });
        }

        private T GetStaticResource<T>(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            // Throws if the key is missing from both dictionaries.
            return (T)Application.Current.Resources[key];
        }
    }
}
