/*
 * Builds in code the card that shows one tariff group. The card is a rounded, shadowless 206 by
 * 206 Frame. It holds a Grid with the group's name, its description, its minimum monthly price and
 * a fixed icon glyph. Text and background colour bind to the item the card is created for. The tap
 * command comes from the view model of an element named "Page". FindByName and FindResource search
 * parentValues in the order it lists them and return the first match. FindResource also falls back
 * to Application.Current, and both return null when nothing is found.
 */
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Galralio.Views.Pages.Tariffs {
    public partial class PaymentAccessLandingPage : TransparentToolbarContentPage<PaymentAccessLandingPageViewModel> {
        
        private sealed partial class bh {
            
            internal object LoadDataTemplate() {
                var frame = new Frame
                {
                    CornerRadius = 20f,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0),
                    HasShadow = false,
                    WidthRequest = 206,
                    HeightRequest = 206
                };
                // Gives each card its own name scope, separate from the scopes of the elements
                // above it.
                NameScope.SetNameScope(frame, new NameScope());
                frame.SetValue(TouchEffect.NativeAnimationProperty, true);
                // The "." path binds the parameter to the item itself, so the command receives the
                // tariff group this card shows.
                frame.SetBinding(TouchEffect.CommandParameterProperty, new Binding(".", BindingMode.OneTime));
                // The command is taken from ViewModel.OpenCommand on the element named "Page", not
                // from the item, which has no such property.
                frame.SetBinding(TouchEffect.CommandProperty, new Binding("ViewModel.OpenCommand", BindingMode.OneTime, source: FindByName("Page")));
                frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Color", BindingMode.OneTime));

                // Rows 0 and 3 and columns 0 and 2 are 16-unit gutters. Row 1 holds the name and
                // row 4 holds the price and icon. The fixed rows add up to 102, so the star row
                // for the description gets whatever is left of 206 after those rows and the grid
                // spacing.
                var grid = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = 16 },
                        new RowDefinition { Height = 30 },
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = 16 },
                        new RowDefinition { Height = 20 },
                        new RowDefinition { Height = 20 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 16 },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = 16 }
                    }
                };

                var nameLabel = new Label
                {
                    Style = (Style)FindResource("HeadlineExtraSmall")
                };
                Grid.SetRow(nameLabel, 1);
                Grid.SetColumn(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneTime));
                nameLabel.TextColor = (Color)FindResource("ConstantWhite");
                grid.Children.Add(nameLabel);

                var descriptionLabel = new Label
                {
                    Style = (Style)FindResource("BodyMedium"),
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(descriptionLabel, 2);
                Grid.SetColumn(descriptionLabel, 1);
                descriptionLabel.LineHeight = (double)FindResource("SparceLineHeight");
                // Unlike the other labels, which are OneTime, the description is OneWay, so it
                // follows later change notifications from the item.
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description", BindingMode.OneWay));
                descriptionLabel.TextColor = (Color)FindResource("ConstantWhite");
                grid.Children.Add(descriptionLabel);

                var priceLabel = new Label
                {
                    Style = (Style)FindResource("TitleSmall")
                };
                Grid.SetRow(priceLabel, 4);
                Grid.SetColumn(priceLabel, 1);
                priceLabel.SetBinding(Label.TextProperty, new Binding("MinPriceForMonth", BindingMode.OneTime));
                priceLabel.TextColor = (Color)FindResource("ConstantWhite");
                grid.Children.Add(priceLabel);

                var iconLabel = new Label
                {
                    Style = (Style)FindResource("IconLabelStyle"),
                    HorizontalTextAlignment = TextAlignment.End,
                    FontSize = 12,
                    Margin = new Thickness(0, 0, 4, 0)
                };
                // Shares row 4, column 1 with the price. End alignment and the 4-unit right margin
                // push the glyph to the right edge of that cell.
                Grid.SetRow(iconLabel, 4);
                Grid.SetColumn(iconLabel, 1);
                iconLabel.TextColor = (Color)FindResource("ConstantWhite");
                iconLabel.Text = "\uE805";
                grid.Children.Add(iconLabel);

                frame.Content = grid;
                return frame;
            }

            private object FindByName(string name) {
                foreach (var parent in parentValues)
                {
                    // Only parents that are BindableObjects and carry a name scope are searched.
                    if (parent is BindableObject bindable && NameScope.GetNameScope(bindable)?.FindByName(name) is object value)
                        return value;
                }
                return null;
            }

            private object FindResource(string key) {
                foreach (var parent in parentValues)
                {
                    // For each parent, its own resources are checked before application resources,
                    // so a key defined at both levels resolves to the nearer one.
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return value;
                    if (parent is Application application && application.Resources.TryGetValue(key, out var applicationValue))
                        return applicationValue;
                }
                // Used only when no parent in parentValues defines the key.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var currentValue))
                    return currentValue;
                return null;
            }
        }
    }
}
