/*
 * Builds a single brand row in code and returns its root view, for use as a list item template.
 * The row binds to the item's SelectCommand, DisplayName, IsHeader, IsSubHeader, IsVisible,
 * IsSelected, IsEnable and IsDisabled properties. Its IsVisible flag chooses the indicator: a
 * checkbox when false, or a check-and-lock image pair when true. Colours and converters come from
 * LookupResource, so those keys must be defined when this runs.
 */
using Galralio.Core.ViewModels.Search.Filter;

using Galralio.Core.Navigation.Attributes;
using Galralio.Effects;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search;

public partial class SelectBrandPage : ToolbarContentPage<SelectBrandPageViewModel>
{

    /// <summary>
    /// Looks in the page's own Resources first and falls back to the application dictionary; the
    /// fallback uses the indexer directly, so a key absent from both fails there.
    /// </summary>
    private object LookupResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;

        return Application.Current.Resources[key];
    }

    private View CreateBrandItemView()
    {
        // Column 0 is a 16-unit left inset, column 1 takes the remaining width, and column 2 is a
        // 28-unit strip on the right.
        var grid = new LightGrid
        {
            RowDefinitions = { new RowDefinition { Height = 40 } },
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = 16 },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 28 }
            }
        };
        AutomationProperties.SetName(grid, "brandItem");

        var tap = new TapGestureRecognizer();
        // OneTime reads the command once, when the binding context is applied.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectCommand", BindingMode.OneTime));
        grid.GestureRecognizers.Add(tap);

        var label = new Label
        {
            FontFamily = "InterRegular",
            FontSize = 16,
            TextColor = (Color)LookupResource("TextPrimary")
        };
        Grid.SetColumn(label, 1);
        label.SetBinding(Label.TextProperty, new Binding("DisplayName"));
        // Header rows switch the label to a semibold 18-point font, while subheader rows (next
        // trigger) use a medium font and the secondary text colour.
        label.Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding("IsHeader"),
            Value = "True",
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = "InterSemiBold" },
                new Setter { Property = Label.TextColorProperty, Value = LookupResource("TextPrimary") },
                new Setter { Property = Label.FontSizeProperty, Value = 18d }
            }
        });
        label.Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding("IsSubHeader"),
            Value = "True",
            Setters =
            {
                new Setter { Property = Label.FontFamilyProperty, Value = "InterMedium" },
                new Setter { Property = Label.TextColorProperty, Value = LookupResource("TextSecondary") },
                new Setter { Property = Label.FontSizeProperty, Value = 16d }
            }
        });
        grid.Children.Add(label);

        // The -28 right margin stretches this view across the 28-unit third column, so the
        // checkbox sits at the row's right edge although it is placed in column 1.
        var multiSelect = new ContentView
        {
            Margin = new Thickness(0, 0, -28, 0),
            HorizontalOptions = LayoutOptions.End
        };
        Grid.SetColumn(multiSelect, 1);
        // Bound through InverseBool, so it shows when IsVisible is false and gives way to the
        // single-select indicator below.
        multiSelect.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("IsVisible", converter: (IValueConverter)LookupResource("InverseBool")));
        AutomationProperties.SetName(multiSelect, "checkBoxMultiSelect");

        // InputTransparent lets taps pass through to the grid's recognizer, so the checkbox only
        // reflects IsSelected and never toggles it.
        var checkBox = new CheckBox { InputTransparent = true };
        checkBox.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("IsSubHeader", converter: (IValueConverter)LookupResource("InverseBool")));
        checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected"));
        checkBox.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsEnable"));
        multiSelect.Content = checkBox;
        grid.Children.Add(multiSelect);

        var singleSelect = new StackLayout
        {
            Spacing = 0,
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.End
        };
        Grid.SetColumn(singleSelect, 1);
        // Bound directly to IsVisible, the opposite of the multi-select container.
        singleSelect.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
        AutomationProperties.SetName(singleSelect, "checkBoxSingleSelect");

        var checkImage = new Image { Source = "ic_check" };
        checkImage.SetValue(IconTintColorEffect.TintColorProperty, (Color)LookupResource("BgControlAccentPrimary"));
        // The check icon appears only on selected rows.
        checkImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected"));
        singleSelect.Children.Add(checkImage);

        var lockImage = new Image
        {
            Source = "ic_lock",
            VerticalOptions = LayoutOptions.Center,
            HeightRequest = 21,
            WidthRequest = 16
        };
        lockImage.SetValue(IconTintColorEffect.TintColorProperty, (Color)LookupResource("TextTertiary"));
        // OneTime means the lock icon keeps the IsDisabled value it had when bound.
        lockImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDisabled", BindingMode.OneTime));
        singleSelect.Children.Add(lockImage);

        grid.Children.Add(singleSelect);

        return grid;
    }
}
