/*
 * Builds a two-column grid, the text stretching on the left and the cross sized to fit on the
 * right, and keeps it in step with the bindable properties through their change handlers rather
 * than bindings. Each handler casts the bindable to TextCardView and writes the new value straight
 * into the child control or tap recognizer it owns. Two recognizers split the taps: one on the
 * whole grid for Command, one on the cross for CloseCommand.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    /// <summary>
    /// A coloured card with one text and an optional close cross: touching the card runs Command,
    /// touching the cross runs CloseCommand.
    /// </summary>
    public class TextCardView : ContentView
    {
        public static readonly BindableProperty CardColorProperty =
            BindableProperty.Create(nameof(CardColor), typeof(Color), typeof(TextCardView), Color.Default,
                                    propertyChanged: (b, o, n) => ((TextCardView)b)._card.BackgroundColor = (Color)n);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TextCardView), default(string),
                                    propertyChanged: (b, o, n) => ((TextCardView)b)._text.Text = (string)n);

        /// <summary>
        /// One colour serves both the text and the cross, as OnTextColorChanged applies it to both
        /// labels.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TextCardView), Color.Default,
                                    propertyChanged: (b, o, n) => ((TextCardView)b).OnTextColorChanged((Color)n));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TextCardView), default(ICommand),
                                    propertyChanged: (b, o, n) => ((TextCardView)b)._cardTap.Command = (ICommand)n);

        public static readonly BindableProperty CloseCommandProperty =
            BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(TextCardView), default(ICommand),
                                    propertyChanged: (b, o, n) => ((TextCardView)b)._closeTap.Command = (ICommand)n);

        /// <summary>
        /// Hiding the cross also removes its tap target, and the Auto column shrinks to nothing, so
        /// the star-sized text column takes the freed width.
        /// </summary>
        public static readonly BindableProperty CloseCommandVisibleProperty =
            BindableProperty.Create(nameof(CloseCommandVisible), typeof(bool), typeof(TextCardView), true,
                                    propertyChanged: (b, o, n) => ((TextCardView)b)._close.IsVisible = (bool)n);

        /// <summary>
        /// Handlers run only when a value changes, so the children start from their own defaults,
        /// which match the defaults declared above: null text and commands, Color.Default colours
        /// and a visible cross.
        /// </summary>
        private readonly Grid _card;
        private readonly Label _text;
        private readonly Label _close;
        /// <summary>
        /// Created in field initializers, so they exist before the constructor adds them and before
        /// any property handler assigns their commands.
        /// </summary>
        private readonly TapGestureRecognizer _cardTap = new TapGestureRecognizer();
        private readonly TapGestureRecognizer _closeTap = new TapGestureRecognizer();

        public TextCardView()
        {
            _text = new Label { VerticalTextAlignment = TextAlignment.Center };
            // The cross aligns to the top, so with multi-line text it stays level with the first
            // line.
            _close = new Label { Text = "✕", VerticalTextAlignment = TextAlignment.Start, Padding = new Thickness(8, 0, 0, 0) };
            _close.GestureRecognizers.Add(_closeTap);

            // 12 units of padding surround both columns, and ColumnSpacing 0 leaves the cross's
            // 8-unit left padding as the only gap between text and cross.
            _card = new Grid { Padding = new Thickness(12), ColumnSpacing = 0 };
            _card.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            _card.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            _card.Children.Add(_text, 0, 0);
            _card.Children.Add(_close, 1, 0);
            _card.GestureRecognizers.Add(_cardTap);

            Content = _card;
        }

        public Color CardColor
        {
            get => (Color)GetValue(CardColorProperty);
            set => SetValue(CardColorProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public ICommand CloseCommand
        {
            get => (ICommand)GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        public bool CloseCommandVisible
        {
            get => (bool)GetValue(CloseCommandVisibleProperty);
            set => SetValue(CloseCommandVisibleProperty, value);
        }

        private void OnTextColorChanged(Color color)
        {
            _text.TextColor = color;
            _close.TextColor = color;
        }
    }
}
