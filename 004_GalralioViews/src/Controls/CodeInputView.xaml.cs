/*
 * Shows an entered code as a row of fixed-width labels, one per character, while the actual typing
 * happens in the codeEntry field. Text typed there goes through CodeEntryTextChanged into the
 * two-way Code property and into the labels. A Code set from a binding is written back into the
 * entry. Changing CodeLength rebuilds the grid columns and labels. Slots past the entered text
 * show their 1-based position in PlaceholderColor. Setting IsError to true paints the characters
 * in ErrorColor and can vibrate, and the next edit restores DefaultColor. Tapping or focusing the
 * view moves focus into the entry.
 */
using Galralio.Extensions.Forms;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Galralio.Extensions.Forms.BindableObjectExtensions;

namespace Galralio.Views.Controls
{
    public partial class CodeInputView : LightGrid
    {
        /// <summary>
        /// Width of each grid column; there is one column per code character.
        /// </summary>
        private const int SymbolWidth = 52;

        public CodeInputView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default of 0 means no labels exist until a length is set, and each change rebuilds
        /// the whole row.
        /// </summary>
        public static readonly BindableProperty CodeLengthProperty = BindableObjectExtensions.Create<int, CodeInputView>(nameof(CodeLength),
            view => new BindablePropertyChangedHandler<int>(view.CodeLengthPropertyChanged), 0, BindingMode.OneWay);

        public int CodeLength
        {
            get => (int)GetValue(CodeLengthProperty);
            set => SetValue(CodeLengthProperty, value);
        }

        /// <summary>
        /// Two-way, so text typed in the entry flows back to the bound source; null counts as empty
        /// when the labels are filled.
        /// </summary>
        public static readonly BindableProperty CodeProperty = BindableObjectExtensions.Create<string, CodeInputView>(nameof(Code),
            view => new BindablePropertyChangedHandler<string>(view.CodePropertyChanged), null, BindingMode.TwoWay);

        public string Code
        {
            get => (string)GetValue(CodeProperty);
            set => SetValue(CodeProperty, value);
        }

        /// <summary>
        /// Only a change to true has an effect here; setting it back to false keeps the error
        /// colour until the next text change.
        /// </summary>
        public static readonly BindableProperty IsErrorProperty = BindableObjectExtensions.Create<bool, CodeInputView>(nameof(IsError),
            view => new BindablePropertyChangedHandler<bool>(view.IsErrorPropertyChanged), false, BindingMode.TwoWay);

        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }

        /// <summary>
        /// Each new value also becomes the current TextColor.
        /// </summary>
        public static readonly BindableProperty DefaultColorProperty = BindableObjectExtensions.Create<Color, CodeInputView>(nameof(DefaultColor),
            view => new BindablePropertyChangedHandler<Color>(view.DefaultColorPropertyChanged), default(Color), BindingMode.OneWay);

        public Color DefaultColor
        {
            get => (Color)GetValue(DefaultColorProperty);
            set => SetValue(DefaultColorProperty, value);
        }

        /// <summary>
        /// The default is black at 10% opacity and colours the position digits shown in empty
        /// slots.
        /// </summary>
        public static readonly BindableProperty PlaceholderColorProperty = BindableObjectExtensions.Create<Color, CodeInputView>(nameof(PlaceholderColor),
            null, new Color(0, 0, 0, 0.1), BindingMode.OneWay);

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }

        public static readonly BindableProperty ErrorColorProperty = BindableObjectExtensions.Create<Color, CodeInputView>(nameof(ErrorColor),
            null, default(Color), BindingMode.OneWay);

        public Color ErrorColor
        {
            get => (Color)GetValue(ErrorColorProperty);
            set => SetValue(ErrorColorProperty, value);
        }

        /// <summary>
        /// When true, a switch of IsError to true triggers a long-press haptic pulse.
        /// </summary>
        public static readonly BindableProperty IsErrorVibrationProperty = BindableObjectExtensions.Create<bool, CodeInputView>(nameof(IsErrorVibration),
            null, false, BindingMode.TwoWay);

        public bool IsErrorVibration
        {
            get => (bool)GetValue(IsErrorVibrationProperty);
            set => SetValue(IsErrorVibrationProperty, value);
        }

        /// <summary>
        /// This is a plain property rather than a bindable one; its setter repaints the labels so a
        /// colour change shows without new input.
        /// </summary>
        private Color _textColor;

        public Color TextColor
        {
            get => _textColor;
            set
            {
                _textColor = value;
                FillPlaceholderLabels(Code);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Labels in column order; label i shows character i of Code.
        /// </summary>
        private List<Label> _placeholderLabels = new List<Label>();

        public void FocusEntry()
        {
            codeEntry.Focus();
            // Puts the cursor after the last character so further typing appends; it falls back to
            // 0 when the text is null.
            codeEntry.CursorPosition = codeEntry.Text?.Length ?? 0;
        }

        #region Property Changed Handlers

        private void CodeLengthPropertyChanged(int oldValue, int newValue)
        {
            if (oldValue == newValue)
                return;

            // Batching lets the clearing and re-adding of children be laid out once, at commit.
            ContentGrid.BatchBegin();

            ContentGrid.Children.Clear();
            ContentGrid.ColumnDefinitions.Clear();
            // A fresh list ensures FillPlaceholderLabels sees only the labels now in the grid.
            _placeholderLabels = new List<Label>();
            for (int i = 0; i < newValue; i++)
            {
                ContentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = SymbolWidth });

                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontFamily = "InterBold",
                    FontSize = 60,
                    Margin = new Thickness(4),
                };
                _placeholderLabels.Add(label);
                ContentGrid.Children.Add(label, i, 0);
            }

            // Refilling keeps existing characters visible: with Code "12" and length 4, slots show
            // 1 and 2 in TextColor and 3 and 4 as placeholders.
            FillPlaceholderLabels(Code);

            ContentGrid.BatchCommit();
        }

        private void FillPlaceholderLabels(string text)
        {
            var textSafty = text ?? string.Empty;
            for (int i = 0; i < _placeholderLabels.Count; i++)
            {
                var label = _placeholderLabels[i];
                // For text "7" and three labels, slot 0 shows "7" and slots 1 and 2 show "2" and
                // "3" in PlaceholderColor; characters beyond the label count are not shown.
                if (textSafty.Length > i)
                {
                    label.Text = textSafty.Substring(i, 1);
                    label.TextColor = TextColor;
                }
                else
                {
                    label.Text = (i + 1).ToString();
                    label.TextColor = PlaceholderColor;
                }
            }
        }

        private void CodeEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            // Any edit reverts an error colour to DefaultColor before the labels are repainted.
            TextColor = DefaultColor;
            // Writing Code updates the two-way binding, and its change handler writes the same
            // text back to the entry.
            Code = e.NewTextValue;
            FillPlaceholderLabels(e.NewTextValue);
        }

        private void CodePropertyChanged(string oldValue, string newValue)
        {
            // Keeps the entry in step when Code is set from outside, so the next edit starts from
            // that text.
            codeEntry.Text = newValue;
        }

        private void ContentGridTappged(object sender, System.EventArgs _)
        {
            FocusEntry();
        }

        /// <summary>
        /// Focus on the view itself is redirected into the entry.
        /// </summary>
        private void OnCodeInputViewFocused(object sender, FocusEventArgs e)
        {
            ContentGridTappged(sender, e);
        }

        private void IsErrorPropertyChanged(bool oldValue, bool newValue)
        {
            if (oldValue == newValue)
                return;

            if (newValue)
            {
                TextColor = ErrorColor;
                if (IsErrorVibration)
                {
                    HapticFeedback.Perform(HapticFeedbackType.LongPress);
                }
            }
        }

        private void DefaultColorPropertyChanged(Color _, Color newValue)
        {
            TextColor = newValue;
        }

        #endregion Property Changed Handlers
    }
}
