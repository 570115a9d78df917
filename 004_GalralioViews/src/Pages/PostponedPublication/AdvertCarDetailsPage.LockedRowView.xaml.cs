/*
 * Builds, in code, one row of a details list for an item whose value can be shown or locked. A
 * three-column grid holds a marker in the first column, the title in the second and the value in
 * the third. Every child reads its data by binding from the row's binding context, and its styles
 * come from FindResource, which checks the page's resources before the application's.
 */
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Effects;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PostponedPublication {
    public partial class AdvertCarDetailsPage : TransparentToolbarContentPage<AdvertCarDetailsPageViewModel> {
        /// <summary>
        /// The binding context must expose IsVisible, Text and Value. The row's look changes
        /// through those bindings, so the view is not rebuilt.
        /// </summary>
        private View CreateTitleVisibleValueItemView() {
            var grid = new LightGrid();
            grid.ColumnDefinitions = new ColumnDefinitionCollection {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Star },
            };
            grid.ColumnSpacing = 8;

            var lockIcon = new Image();
            Grid.SetColumn(lockIcon, 0);
            lockIcon.SetDynamicResource(IconTintColorEffect.TintColorProperty, "TextPrimary");
            // The lock icon and the dot share column 0. The icon's visibility goes through the
            // InverseBool converter, while the dot and the value bind IsVisible directly, so only
            // one marker is meant to show at a time.
            lockIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible", converter: (IValueConverter)FindResource("InverseBool")));
            lockIcon.HeightRequest = 16;
            lockIcon.WidthRequest = 16;
            lockIcon.Source = "ic_24_lock";
            grid.Children.Add(lockIcon);

            var dotLabel = new Label();
            dotLabel.Style = (Style)FindResource("MainLevel1LabelStyle");
            Grid.SetColumn(dotLabel, 0);
            dotLabel.SetDynamicResource(Label.TextColorProperty, "TextPrimary");
            dotLabel.WidthRequest = 16;
            dotLabel.HorizontalTextAlignment = TextAlignment.Center;
            dotLabel.VerticalTextAlignment = TextAlignment.Center;
            dotLabel.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");
            dotLabel.Text = "·";
            grid.Children.Add(dotLabel);

            var titleLabel = new Label();
            titleLabel.Style = (Style)FindResource("BodyMedium");
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetDynamicResource(Label.TextColorProperty, "TextPrimary");
            titleLabel.SetBinding(Label.TextProperty, "Text");
            grid.Children.Add(titleLabel);

            var valueLabel = new Label();
            valueLabel.Style = (Style)FindResource("BodyMedium");
            Grid.SetColumn(valueLabel, 2);
            valueLabel.SetDynamicResource(Label.TextColorProperty, "TextPrimary");
            // When IsVisible is false the value is hidden, and the row shows only the marker and
            // the title.
            valueLabel.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");
            valueLabel.SetBinding(Label.TextProperty, "Value");
            valueLabel.FontSize = 14;
            valueLabel.FontFamily = "InterRegular";
            // The value label's AutomationId comes from the title text, so UI tests can find a
            // value by its row title.
            valueLabel.SetBinding(Element.AutomationIdProperty, "Text");
            grid.Children.Add(valueLabel);

            return grid;
        }

        /// <summary>
        /// Page-level resources win over application ones. If neither dictionary holds the key, the
        /// application dictionary's indexer throws.
        /// </summary>
        private object FindResource(string key) {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
