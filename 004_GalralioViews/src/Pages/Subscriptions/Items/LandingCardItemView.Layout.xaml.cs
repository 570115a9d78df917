/*
 * Builds a subscription card in code on a three-column, ten-row grid. A rounded background spans
 * every row. On top sit the name and switch, description, region, report chips, prices, and bottom
 * badges. The price-per-item row height and nearly every visibility come from bindings. A local
 * BorderedToggleControl style, added to Resources before the chips toggle is built, is found by
 * FindStaticResource.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using DynamicData.Binding;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Subscriptions.Items;
using Galralio.Views.Controls;
using Galralio.Views.Controls.ToggleControl;
using ReactiveUI;
using Splat;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    [SuppressMessage("ReSharper", "ReferenceBody")]
    public partial class LandingCardItemView : LightGrid
    {

        /// <summary>
        /// The BorderedToggleControl style must be added to Resources before the reports toggle
        /// looks it up.
        /// </summary>
        private void InitializeComponent()
        {
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = 16 },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 16 }
            };

            var pricePerItemRow = new RowDefinition();
            pricePerItemRow.SetBinding(RowDefinition.HeightProperty, new Binding("PricePerItemRowHeight"));

            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = 16 },
                new RowDefinition { Height = 22 },
                new RowDefinition { Height = 2 },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = 20 },
                new RowDefinition { Height = 24 },
                pricePerItemRow,
                new RowDefinition { Height = 16 }
            };

            var borderedToggleControl = new Style(typeof(ToggleControl2))
            {
                Setters =
                {
                    new Setter { Property = ToggleControl2.ItemBackgroundColorProperty, Value = new Binding("BackgroundButtonColor") },
                    new Setter { Property = ToggleControl2.SelectedItemBackgroundColorProperty, Value = FindStaticResource<Color>("BgControlMasterPrimary") },
                    new Setter { Property = ToggleControl2.ItemTextColorProperty, Value = FindStaticResource<Color>("TextPrimary") },
                    new Setter { Property = ToggleControl2.SelectedItemTextColorProperty, Value = FindStaticResource<Color>("TextInverse") },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(-16, 0, 0, 0) }
                }
            };
            Resources.Add("BorderedToggleControl", borderedToggleControl);

            var background = new BoxView { CornerRadius = new CornerRadius(20) };
            Grid.SetRow(background, 0);
            Grid.SetRowSpan(background, 10);
            Grid.SetColumn(background, 0);
            Grid.SetColumnSpan(background, 3);
            background.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));
            Children.Add(background);

            var nameLabel = new Label
            {
                Style = FindStaticResource<Style>("TitleSmall"),
                TextColor = FindStaticResource<Color>("TextPrimary")
            };
            Grid.SetRow(nameLabel, 1);
            Grid.SetColumn(nameLabel, 1);
            nameLabel.SetBinding(Label.TextProperty, new Binding("Model.Name"));
            Children.Add(nameLabel);

            var toggleSwitch = new CustomSwitch
            {
                HorizontalOptions = LayoutOptions.End,
                OffColor = FindStaticResource<Color>("BgControlCheckDefault")
            };
            Grid.SetRow(toggleSwitch, 1);
            Grid.SetColumn(toggleSwitch, 1);
            Grid.SetColumnSpan(toggleSwitch, 2);
            toggleSwitch.SetValue(CustomSwitch.IosMiniSizeEnabledProperty, true);
            toggleSwitch.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsToggleVisible"));
            toggleSwitch.SetBinding(Switch.IsToggledProperty, new Binding("IsToggled", BindingMode.TwoWay));
            Children.Add(toggleSwitch);

            var descriptionLabel = new Label
            {
                Style = FindStaticResource<Style>("BodyMedium"),
                TextColor = FindStaticResource<Color>("TextSecondary")
            };
            Grid.SetRow(descriptionLabel, 3);
            Grid.SetColumn(descriptionLabel, 1);
            descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsToggleVisible"));
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));
            Children.Add(descriptionLabel);

            var regionLayout = new StackLayout
            {
                Margin = new Thickness(0, 5),
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(regionLayout, 4);
            Grid.SetColumn(regionLayout, 1);
            regionLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRegionVisible"));

            var regionLabel = new Label
            {
                Style = FindStaticResource<Style>("BodyMedium"),
                TextColor = FindStaticResource<Color>("TextBlue")
            };
            regionLabel.SetBinding(Label.TextProperty, new Binding("RegionName"));
            regionLayout.Children.Add(regionLabel);

            var regionIcon = new Label
            {
                Style = FindStaticResource<Style>("IconLabelStyle"),
                FontSize = 10,
                TextColor = FindStaticResource<Color>("TextBlue"),
                Text = "\uE805"
            };
            regionLayout.Children.Add(regionIcon);
            Children.Add(regionLayout);

            var chipsGrid = new LightGrid { Margin = new Thickness(0, 14, 0, 0) };
            Grid.SetRow(chipsGrid, 5);
            Grid.SetColumn(chipsGrid, 1);
            chipsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsChipsVisible"));

            var reportsToggle = new ToggleControl2
            {
                Style = FindStaticResource<Style>("BorderedToggleControl"),
                IsClippedToBounds = false
            };
            reportsToggle.SetValue(ToggleControl2.ItemHeightProperty, 36);
            reportsToggle.SetBinding(BindableObject.BindingContextProperty, new Binding("Reports", BindingMode.OneTime));
            chipsGrid.Children.Add(reportsToggle);
            Children.Add(chipsGrid);

            var priceLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(priceLayout, 7);
            Grid.SetColumn(priceLayout, 1);
            priceLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsAppStoreChecking", converter: FindStaticResource<IValueConverter>("InverseBool")));

            var discountPriceLabel = new Label
            {
                TextColor = FindStaticResource<Color>("TextPrimary"),
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.End,
                FontFamily = "InterBold"
            };
            discountPriceLabel.SetBinding(Label.TextProperty, new Binding("DiscountPrice"));
            priceLayout.Children.Add(discountPriceLabel);

            var oldPriceLabel = new Label
            {
                TextColor = FindStaticResource<Color>("TextSecondary"),
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.End,
                TextDecorations = TextDecorations.Strikethrough,
                FontFamily = "InterRegular"
            };
            oldPriceLabel.SetBinding(Label.TextProperty, new Binding("PriceString"));
            oldPriceLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOldPriceVisible"));
            priceLayout.Children.Add(oldPriceLabel);
            Children.Add(priceLayout);

            var bottomGrid = new LightGrid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = 45 },
                    new ColumnDefinition { Width = 4 },
                    new ColumnDefinition { Width = 88 }
                },
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = 20 }
                },
                Margin = new Thickness(0, 4, 0, 0)
            };
            Grid.SetRow(bottomGrid, 8);
            Grid.SetColumn(bottomGrid, 1);
            bottomGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBottomLabelsVisible"));

            var percentBadge = new BoxView
            {
                BackgroundColor = FindStaticResource<Color>("BgControlDanger"),
                CornerRadius = new CornerRadius(6)
            };
            Grid.SetColumn(percentBadge, 0);
            percentBadge.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPercentVisible"));
            bottomGrid.Children.Add(percentBadge);

            var percentLabel = new Label
            {
                Style = FindStaticResource<Style>("LabelSmall"),
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = FindStaticResource<Color>("TextInverse")
            };
            Grid.SetColumn(percentLabel, 0);
            percentLabel.SetBinding(Label.TextProperty, new Binding("DiscountPercent"));
            percentLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPercentVisible"));
            bottomGrid.Children.Add(percentLabel);

            var pricePerItemBadge = new BoxView
            {
                BackgroundColor = FindStaticResource<Color>("BgControlMasterPrimary"),
                CornerRadius = new CornerRadius(6)
            };
            Grid.SetColumn(pricePerItemBadge, 2);
            pricePerItemBadge.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPricePerItemVisible"));
            bottomGrid.Children.Add(pricePerItemBadge);

            var pricePerItemLabel = new Label
            {
                Style = FindStaticResource<Style>("LabelSmall"),
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = FindStaticResource<Color>("TextInverse")
            };
            Grid.SetColumn(pricePerItemLabel, 2);
            pricePerItemLabel.SetBinding(Label.TextProperty, new Binding("OnePrice"));
            pricePerItemLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPricePerItemVisible"));
            bottomGrid.Children.Add(pricePerItemLabel);
            Children.Add(bottomGrid);

            var infoView = new ContentView { HorizontalOptions = LayoutOptions.End };
            Grid.SetColumn(infoView, 1);
            Grid.SetRow(infoView, 7);
            Grid.SetRowSpan(infoView, 2);
            infoView.SetBinding(TouchEffect.CommandProperty, new Binding("InfoCommand", BindingMode.OneTime));
            infoView.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsAppStoreChecking", converter: FindStaticResource<IValueConverter>("InverseBool")));
            infoView.Content = new Image
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 16.7,
                Margin = new Thickness(0),
                BackgroundColor = Color.Transparent,
                Source = "ic_info_in_circle"
            };
            Children.Add(infoView);
        }

        /// <summary>
        /// The found value is cast straight to T, so a resource of another type throws an
        /// InvalidCastException.
        /// </summary>
        private T FindStaticResource<T>(string key)
        {
            // Local resources are checked before application resources, so a key added to this
            // view's Resources overrides an application-wide one. This is how the
            // BorderedToggleControl style is found.
            if (Resources.TryGetValue(key, out var value)
                || Application.Current?.Resources?.TryGetValue(key, out value) == true)
                return (T)value;
            // A missing key throws instead of returning a default.
            throw new KeyNotFoundException($"Static resource '{key}' not found.");
        }
    }
}
