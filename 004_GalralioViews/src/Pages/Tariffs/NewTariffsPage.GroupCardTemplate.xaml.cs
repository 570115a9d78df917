/*
 * Builds the tariff group card in code as a data template. Each card is a rounded, shadowless
 * frame whose tap runs the page view model's OpenCommand with the card's item as the parameter.
 * Inside the frame, a grid shows the item's name, an optional additional-info badge, a
 * description, a price and a logo. FindResource looks up colours in the page's own resources first
 * and falls back to the application's resources.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Effects;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Tariffs;

public partial class NewTariffsPage : ToolbarContentPage<NewTariffsPageViewModel>
{
    private object LoadDataTemplate()
    {
        var frame = new Frame();
        TouchEffect.SetNativeAnimation(frame, true);
        // Binding "." passes the whole bound item as the command parameter. OneTime fixes it when
        // the card's context is first set.
        frame.SetBinding(TouchEffect.CommandParameterProperty, new Binding(".", BindingMode.OneTime));
        // The source is the page, not the item, because the command lives on the page view model.
        frame.SetBinding(TouchEffect.CommandProperty, new Binding("ViewModel.OpenCommand", BindingMode.OneTime, source: this));
        frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Color", BindingMode.OneTime));
        frame.CornerRadius = 12;
        frame.Padding = new Thickness(0);
        frame.Margin = new Thickness(0);
        frame.HasShadow = false;

        // Rows are 18 top padding, 24 for the name (row 1), a 12 gap, 52 for the description (row
        // 3), a 16 gap, 20 for the price (row 5) and 24 bottom padding. Columns are a 12 margin,
        // Auto for the name (column 1), a 12 gap, 40 and star (columns 3–4), then a 12 margin.
        var grid = new LightGrid
        {
            RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("18, 24, 12, 52, 16, 20, 24"),
            ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("12, Auto, 12, 40, *, 12")
        };

        var nameLabel = new Label
        {
            TextColor = (Color)FindResource("TariffTextColor"),
            FontSize = 20,
            FontFamily = "InterSemiBold",
            TextTransform = TextTransform.Uppercase
        };
        Grid.SetRow(nameLabel, 1);
        Grid.SetColumn(nameLabel, 1);
        nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneTime));
        grid.Children.Add(nameLabel);

        // The badge sits right-aligned in the name row across columns 3–4. Unlike most bindings
        // here, its bindings are not OneTime, so its visibility, width and text keep tracking the
        // item.
        var additionalInfoGrid = new LightGrid
        {
            HorizontalOptions = LayoutOptions.End
        };
        Grid.SetRow(additionalInfoGrid, 1);
        Grid.SetColumn(additionalInfoGrid, 3);
        Grid.SetColumnSpan(additionalInfoGrid, 2);
        additionalInfoGrid.SetValue(BorderEffect.BackgroundContentColorProperty, (Color)FindResource("TariffBackgroundColor"));
        additionalInfoGrid.SetValue(BorderEffect.BorderRadiusProperty, new CornerRadiusTypeConverter().ConvertFromInvariantString("12"));
        additionalInfoGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("AdditionalInfoAvailable"));

        var additionalInfoColumn = new ColumnDefinition();
        // The grid's single column takes its width from the item, so the item sets the badge
        // width.
        additionalInfoColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding("AdditionalInfoWidth"));
        additionalInfoGrid.ColumnDefinitions.Add(additionalInfoColumn);

        var additionalInfoLabel = new Label
        {
            FontSize = 12,
            HorizontalTextAlignment = TextAlignment.Center,
            FontFamily = "InterSemiBold"
        };
        additionalInfoLabel.SetBinding(Label.TextProperty, new Binding("AdditionalInfoText"));
        // The badge text uses the same item Color as the card background. The badge's own
        // background is TariffBackgroundColor.
        additionalInfoLabel.SetBinding(Label.TextColorProperty, new Binding("Color", BindingMode.OneTime));
        additionalInfoGrid.Children.Add(additionalInfoLabel);
        grid.Children.Add(additionalInfoGrid);

        var descriptionLabel = new Label
        {
            TextColor = (Color)FindResource("TariffDescriptionColor"),
            FontSize = 14,
            FontFamily = "InterRegular"
        };
        Grid.SetRow(descriptionLabel, 3);
        Grid.SetColumn(descriptionLabel, 1);
        Grid.SetColumnSpan(descriptionLabel, 4);
        descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description", BindingMode.OneTime));
        grid.Children.Add(descriptionLabel);

        var priceLabel = new Label
        {
            TextColor = (Color)FindResource("TariffTextColor"),
            FontSize = 16,
            FontFamily = "InterBold"
        };
        Grid.SetRow(priceLabel, 5);
        Grid.SetColumn(priceLabel, 1);
        Grid.SetColumnSpan(priceLabel, 4);
        priceLabel.SetBinding(Label.TextProperty, new Binding("MinPriceForMonth", BindingMode.OneTime));
        grid.Children.Add(priceLabel);

        var logoImage = new Image
        {
            Margin = new Thickness(0, 0, 0, 12),
            VerticalOptions = LayoutOptions.End,
            HorizontalOptions = LayoutOptions.End,
            Source = "ic_tariffs_logo"
        };
        // The logo covers rows 3–6 and columns 2–5, anchored bottom-right with a 12 bottom margin.
        // It therefore lies under the description and price area.
        Grid.SetRow(logoImage, 3);
        Grid.SetRowSpan(logoImage, 4);
        Grid.SetColumn(logoImage, 2);
        Grid.SetColumnSpan(logoImage, 4);
        grid.Children.Add(logoImage);

        frame.Content = grid;
        return frame;
    }

    /// <summary>
    /// The (Color) casts at the call sites require each key to resolve to a Color. Page-level
    /// entries override application entries with the same key.
    /// </summary>
    private object FindResource(string key)
    {
        return Resources != null && Resources.TryGetValue(key, out var value)
            ? value
            : Application.Current.Resources[key];
    }
}
