/*
 * Draws one tab of a custom tab bar: a glyph label over a caption, with a small dot on the glyph's
 * cell. Bindable properties push their values straight into the private child views through
 * propertyChanged callbacks. Selection switches the text-colour resource key on both labels, and
 * the dot follows two flags together. A tap is re-raised as Tapped with the view itself as sender.
 */
using System;
using Xamarin.Forms;

namespace Galralio.Views.TabbedPage
{
    /// <summary>
    /// One tab of the custom tab bar: an icon-font glyph over a caption, coloured when selected,
    /// with a dot for a badge or a message; raises Tapped when touched.
    /// </summary>
    public class CustomTabBarItemView : ContentView
    {
        /// <summary>
        /// The callback writes the new value directly into the glyph label. It can rely on _icon
        /// already existing, because a callback only fires when the value changes, never for the
        /// default.
        /// </summary>
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(string), typeof(CustomTabBarItemView), default(string),
                                    propertyChanged: (b, o, n) => ((CustomTabBarItemView)b)._icon.Text = (string)n);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CustomTabBarItemView), default(string),
                                    propertyChanged: (b, o, n) => ((CustomTabBarItemView)b)._text.Text = (string)n);

        /// <summary>
        /// Changing the selection swaps the colour resource key instead of copying a Color, so both
        /// labels keep following theme changes.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(CustomTabBarItemView), false,
                                    propertyChanged: (b, o, n) => ((CustomTabBarItemView)b).UpdateColors());

        /// <summary>
        /// HasMessage and HasBadge both call UpdateDot, so the dot is recomputed whichever flag
        /// changes.
        /// </summary>
        public static readonly BindableProperty HasMessageProperty =
            BindableProperty.Create(nameof(HasMessage), typeof(bool), typeof(CustomTabBarItemView), false,
                                    propertyChanged: (b, o, n) => ((CustomTabBarItemView)b).UpdateDot());

        public static readonly BindableProperty HasBadgeProperty =
            BindableProperty.Create(nameof(HasBadge), typeof(bool), typeof(CustomTabBarItemView), false,
                                    propertyChanged: (b, o, n) => ((CustomTabBarItemView)b).UpdateDot());

        private readonly Label _icon;
        private readonly Label _text;
        private readonly BoxView _dot;

        public CustomTabBarItemView()
        {
            _icon = new Label { FontSize = 24, HorizontalTextAlignment = TextAlignment.Center };
            // The glyph style comes from a dynamic resource. The FontSize of 24 set locally still
            // wins over any size in that style, because local values take precedence over style
            // setters.
            _icon.SetDynamicResource(StyleProperty, "IconLabelStyle");
            _text = new Label { FontSize = 10, HorizontalTextAlignment = TextAlignment.Center };
            // An 8×8 box with CornerRadius 4 draws a circle. TranslationX 12 moves it right of
            // centre, and VerticalOptions Start pins it to the top of the glyph's cell.
            _dot = new BoxView
            {
                WidthRequest = 8,
                HeightRequest = 8,
                CornerRadius = 4,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                TranslationX = 12,
                IsVisible = false
            };
            _dot.SetDynamicResource(BoxView.ColorProperty, "BgBadgeNotifications");

            var grid = new Grid { RowSpacing = 2, Padding = new Thickness(0, 6) };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.Children.Add(_icon, 0, 0);
            // The dot shares cell (0,0) with the glyph and is added after it, so it is drawn on
            // top.
            grid.Children.Add(_dot, 0, 0);
            grid.Children.Add(_text, 0, 1);
            Content = grid;

            var tap = new TapGestureRecognizer();
            // Re-raises the tap with this view as sender, so handlers can tell which tab was
            // touched.
            tap.Tapped += (s, e) => Tapped?.Invoke(this, EventArgs.Empty);
            GestureRecognizers.Add(tap);

            // The default IsSelected of false never fires propertyChanged, so without this call
            // the labels would have no colour resource until the first selection change.
            UpdateColors();
        }

        public event EventHandler Tapped;

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>The tab can carry a message dot.</summary>
        public bool HasMessage
        {
            get => (bool)GetValue(HasMessageProperty);
            set => SetValue(HasMessageProperty, value);
        }

        /// <summary>The tab shows its badge dot.</summary>
        public bool HasBadge
        {
            get => (bool)GetValue(HasBadgeProperty);
            set => SetValue(HasBadgeProperty, value);
        }

        private void UpdateColors()
        {
            var key = IsSelected ? "TextPrimary" : "TextSecondary";
            _icon.SetDynamicResource(Label.TextColorProperty, key);
            _text.SetDynamicResource(Label.TextColorProperty, key);
        }

        /// <summary>
        /// The dot shows only when HasMessage and HasBadge are both true. If either is false, it
        /// stays hidden.
        /// </summary>
        private void UpdateDot() => _dot.IsVisible = HasMessage && HasBadge;
    }
}
