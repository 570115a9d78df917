/*
 * Builds in code the item template for a list of description strings. Each item is a two-column
 * grid with a large dot in a narrow fixed column and the text wrapping in the rest. Styles,
 * colours and line heights are looked up by key in the application resources each time a view is
 * built.
 */
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search;

public partial class DorviraEvaluationDescriptionPage : ToolbarContentPage<DorviraEvaluationDescriptionPageViewModel>
{
    private static DataTemplate CreateDescriptionItemTemplate()
    {
        // The DataTemplate calls the builder once for each item it displays.
        return new DataTemplate(CreateDescriptionItemView);
    }

    private static object CreateDescriptionItemView()
    {
        // The dot is top-aligned so it stays beside the first line when the text wraps.
        var bulletLabel = new Label
        {
            Style = (Style)GetResource("MainLevel1LabelStyle"),
            TextColor = (Color)GetResource("TextPrimary"),
            Margin = new Thickness(0),
            FontSize = 32,
            VerticalOptions = LayoutOptions.Start,
            LineHeight = (double)GetResource("SparceLineHeight"),
            Text = "·"
        };
        Grid.SetColumn(bulletLabel, 0);

        var textLabel = new Label
        {
            Style = (Style)GetResource("MainLevel3LabelStyle"),
            TextColor = (Color)GetResource("TextPrimary"),
            Margin = new Thickness(0),
            LineHeight = (double)GetResource("SparceLineHeight")
        };
        Grid.SetColumn(textLabel, 1);
        // Path "." shows the item object itself, once only.
        textLabel.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));

        var grid = new LightGrid
        {
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = new GridLength(14) },
                new ColumnDefinition { Width = GridLength.Star }
            },
            ColumnSpacing = 4,
            Margin = new Thickness(0, -8, 0, -8)
        };
        grid.Children.Add(bulletLabel);
        grid.Children.Add(textLabel);

        return grid;
    }

    private static object GetResource(string key)
    {
        // Only application-level resources are searched, not the page's.
        return Application.Current.Resources[key];
    }
}
