/*
 * Builds the item templates for the page: one lays out a single feature as an icon next to text
 * bound to the item itself, the other produces a CurrentTariffItemView. Colours and the icon style
 * are looked up by key, first in the page's resources and then in the application's.
 */
using System.Reactive.Disposables;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Galralio.Views.Pages.Tariffs.Items;
using ReactiveUI;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Tariffs;

public partial class CurrentTariffPage : ToolbarContentPage<CurrentTariffPageViewModel>
{
    /// <summary>
    /// Each read of this property creates a new DataTemplate, and CreateFeatureView runs once for
    /// each item rendered.
    /// </summary>
    private DataTemplate FeatureTemplate => new DataTemplate(CreateFeatureView);

    private DataTemplate TariffTemplate => new DataTemplate(() => new CurrentTariffItemView());

    private View CreateFeatureView()
    {
        // The auto-width first column fits the icon, so the star column gives the text all
        // remaining width.
        var grid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto }
            },
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star }
            }
        };

        var icon = new Label
        {
            Style = FindResource<Style>("IconLabelStyle"),
            Margin = new Thickness(4, 12, 4, 4),
            FontSize = 12,
            VerticalTextAlignment = TextAlignment.Start,
            TextColor = FindResource<Color>("TextSuccess"),
            Text = "\uE841"
        };
        Grid.SetRow(icon, 0);
        Grid.SetColumn(icon, 0);
        grid.Children.Add(icon);

        var text = new Label
        {
            Margin = new Thickness(4),
            HorizontalTextAlignment = TextAlignment.Start,
            FontSize = 16,
            LineHeight = 1.2,
            VerticalTextAlignment = TextAlignment.Start,
            TextColor = FindResource<Color>("TextPrimary")
        };
        // The path "." binds the whole item as the text, and OneTime means later changes to the
        // item are not shown.
        text.SetBinding(Label.TextProperty, new Binding(".", BindingMode.OneTime));
        Grid.SetRow(text, 0);
        Grid.SetColumn(text, 1);
        grid.Children.Add(text);

        return grid;
    }

    private T FindResource<T>(string key)
    {
        // Page resources override application ones. A key missing from both makes the application
        // indexer throw, and a value of another type fails the cast.
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return (T)value;

        return (T)Application.Current.Resources[key];
    }
}
