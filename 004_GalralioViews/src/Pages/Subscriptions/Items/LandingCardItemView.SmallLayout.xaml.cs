/*
 * Builds a subscription option card entirely in code: six auto-height rows hold a header with name
 * and switch, a description, a region, report chips, a price row and a row of bottom labels. Every
 * value and visibility flag is bound by property name to the inherited binding context, which the
 * parent sets. Most rows hide themselves through their own flag, and with auto height a hidden row
 * takes no height, so the card shrinks to what is shown. A translucent overlay, added last and
 * spanning every row, covers the card while the store price check runs.
 */
using Galralio.Core.ViewModels.Subscriptions.Items;
using Galralio.Views.Controls;
using Galralio.Views.Controls.ToggleControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    /// <inheritdoc cref="LightGrid" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingCardItemView
        : LightGrid
    {
        /// <summary>
        /// All children are created and bound here, so anything that reads them must run after
        /// construction.
        /// </summary>
        public LandingCardItemView()
        {
            Padding = new Thickness(16);
            RowSpacing = 8;
            // One row per section, indices 0 to 5 below. Adding a section needs another row here
            // and a larger overlay row span at the end.
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // The binding has no source, so it resolves against whatever binding context the card
            // receives later, as do all the bindings below.
            SetBinding(BackgroundColorProperty, nameof(SubscriptionOptionItemViewModel.BackgroundColor));

            // Header: option name and switch
            var nameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            // Unlike the other bindings, this dotted path reads Name from the context's Model
            // object rather than from a property of the context itself.
            nameLabel.SetBinding(Label.TextProperty, "Model.Name");

            var toggle = new Switch { VerticalOptions = LayoutOptions.Center };
            var toggleContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Children = { toggle }
            };
            // The switch's container is hidden rather than the switch itself. With an auto-width
            // column, the hidden container leaves the star column, and so the name, the full
            // header width.
            toggleContainer.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsToggleVisible));
            // Switch.IsToggled binds two-way by default in Xamarin.Forms, so a tap writes the new
            // state back to IsToggled.
            toggle.SetBinding(Switch.IsToggledProperty, nameof(SubscriptionOptionItemViewModel.IsToggled));

            var header = new Grid
            {
                ColumnSpacing = 8,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            header.Children.Add(nameLabel, 0, 0);
            header.Children.Add(toggleContainer, 1, 0);
            Children.Add(header, 0, 0);

            // Description
            var descriptionLabel = new Label();
            // The description shares the switch's visibility flag, so both appear or disappear
            // together.
            descriptionLabel.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsToggleVisible));
            descriptionLabel.SetBinding(Label.TextProperty, nameof(SubscriptionOptionItemViewModel.Description));
            Children.Add(descriptionLabel, 0, 1);

            // Region
            var regionLabel = new Label();
            regionLabel.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsRegionVisible));
            regionLabel.SetBinding(Label.TextProperty, nameof(SubscriptionOptionItemViewModel.RegionName));
            Children.Add(regionLabel, 0, 2);

            // Report chips
            var reportsView = new ContentView { Content = new ToggleControl2() };
            // Setting BindingContext from Reports makes the ToggleControl2 inside inherit Reports
            // as its own context. The chips therefore bind to that object, not to the card's
            // context.
            reportsView.SetBinding(BindingContextProperty, nameof(SubscriptionOptionItemViewModel.Reports), BindingMode.OneWay);
            var chipsContainer = new StackLayout { Children = { reportsView } };
            chipsContainer.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsChipsVisible));
            Children.Add(chipsContainer, 0, 3);

            // Prices
            var priceLoadingIndicator = new ActivityIndicator { VerticalOptions = LayoutOptions.Center };
            // The spinner runs for as long as IsAppStoreChecking is true, the same flag that shows
            // the overlay below.
            priceLoadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(SubscriptionOptionItemViewModel.IsAppStoreChecking));

            var discountPriceLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            discountPriceLabel.SetBinding(Label.TextProperty, nameof(SubscriptionOptionItemViewModel.DiscountPrice));

            var oldPriceLabel = new Label
            {
                TextDecorations = TextDecorations.Strikethrough,
                VerticalOptions = LayoutOptions.Center
            };
            oldPriceLabel.SetBinding(Label.TextProperty, nameof(SubscriptionOptionItemViewModel.PriceString));
            // The struck-through original price appears only when IsOldPriceVisible is true,
            // leaving the discounted price on its own otherwise.
            oldPriceLabel.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsOldPriceVisible));

            var priceContainer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                Children = { priceLoadingIndicator, discountPriceLabel, oldPriceLabel }
            };
            Children.Add(priceContainer, 0, 4);

            // Bottom labels: discount percent and price per item
            var discountPercentLabel = new Label();
            discountPercentLabel.SetBinding(Label.TextProperty, nameof(SubscriptionOptionItemViewModel.DiscountPercent));
            var discountPercentFrame = new Frame
            {
                Padding = new Thickness(6, 2),
                HasShadow = false,
                Content = discountPercentLabel
            };
            // The frame and the separator after it share IsPercentVisible, so the divider never
            // shows without the percent badge.
            discountPercentFrame.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsPercentVisible));

            var separator = new BoxView
            {
                WidthRequest = 1,
                VerticalOptions = LayoutOptions.Fill
            };
            separator.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsPercentVisible));

            var onePriceLabel = new Label { VerticalOptions = LayoutOptions.Center };
            onePriceLabel.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsPricePerItemVisible));
            onePriceLabel.SetBinding(Label.TextProperty, nameof(SubscriptionOptionItemViewModel.OnePrice));

            var infoButton = new Button
            {
                Text = "i",
                Padding = 0,
                WidthRequest = 24,
                HeightRequest = 24,
                VerticalOptions = LayoutOptions.Center
            };
            infoButton.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsPricePerItemVisible));
            // OneWay keeps the command flowing only from the context to the button.
            infoButton.SetBinding(Button.CommandProperty, nameof(SubscriptionOptionItemViewModel.InfoCommand), BindingMode.OneWay);

            var bottomLabelsContainer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                Children = { discountPercentFrame, separator, onePriceLabel, infoButton }
            };
            // This flag hides the whole bottom row on top of each child's own flag, so a child
            // shows only when both are true.
            bottomLabelsContainer.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsBottomLabelsVisible));
            Children.Add(bottomLabelsContainer, 0, 5);

            // Overlay while the store price is being checked
            var checkingOverlay = new BoxView
            {
                Color = Color.FromRgba(255, 255, 255, 128),
                InputTransparent = false
            };
            // Added last, the overlay is drawn above the other rows. Because it is not input
            // transparent, it catches taps, blocking the switch and the info button while the
            // check runs.
            checkingOverlay.SetBinding(IsVisibleProperty, nameof(SubscriptionOptionItemViewModel.IsAppStoreChecking));
            Children.Add(checkingOverlay, 0, 0);
            // A span of 6 covers rows 0 to 5, so it must match the number of row definitions added
            // above.
            SetRowSpan(checkingOverlay, 6);
        }
    }
}
