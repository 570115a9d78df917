/*
 * Extends the text entry with bindable error, placeholder and clear options, and with input
 * masking driven by the Mask string. Setting Mask rebuilds a map of the mask's literal (non-'X')
 * characters and attaches OnEntryTextChanged to TextChanged. That handler rewrites each edit so
 * the literals sit at their positions, trims input longer than the mask and, for masks starting
 * with "+7", cleans pasted numbers. ErrorText changes are re-raised as ErrorTextChanged, and Wipe
 * detaches the masking handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Galralio.Core.Extensions;
using Galralio.Extensions.Forms;

using Xamarin.Forms;

namespace Galralio.Views.Controls
{
    public class ExtendedEntry : Entry
    {
        /// <summary>
        /// Maps a mask index to its literal character for every non-'X' mask character, and is null
        /// when Mask is null or empty.
        /// </summary>
        private IDictionary<int, char> _positions;
        /// <summary>
        /// True when the current mask begins with "+7", which turns on the paste clean-up in
        /// OnEntryTextChanged.
        /// </summary>
        private bool _hasPhoneMaskType;

        public static readonly BindableProperty ErrorTextProperty =
            BindableObjectExtensions.Create<string, ExtendedEntry>(
                nameof(ErrorText),
                v => v.OnErrorTextChangedInternal,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ActivePlaceholderColorProperty =
            BindableObjectExtensions.Create<Color, ExtendedEntry>(
                nameof(ActivePlaceholderColor),
                defaultValue: Color.Accent,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty FloatingHintEnabledProperty =
            BindableObjectExtensions.Create<bool, ExtendedEntry>(
                nameof(FloatingHintEnabled),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty MaskProperty =
            BindableObjectExtensions.Create<string, ExtendedEntry>(
                nameof(Mask),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty FormattedPlaceholderTextProperty =
            BindableObjectExtensions.Create<FormattedString, ExtendedEntry>(
                nameof(FormattedPlaceholderText),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CanClearProperty =
            BindableObjectExtensions.Create<bool, ExtendedEntry>(
                nameof(CanClear),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay);

        public Color ActivePlaceholderColor
        {
            get => (Color) GetValue(ActivePlaceholderColorProperty);
            set => SetValue(ActivePlaceholderColorProperty, value);
        }

        public bool FloatingHintEnabled
        {
            get => (bool) GetValue(FloatingHintEnabledProperty);
            set => SetValue(FloatingHintEnabledProperty, value);
        }

        public string ErrorText
        {
            get => (string) GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public string Mask
        {
            get => (string) GetValue(MaskProperty);
            set => SetValue(MaskProperty, value);
        }

        public FormattedString FormattedPlaceholderText
        {
            get => (FormattedString) GetValue(FormattedPlaceholderTextProperty);
            set => SetValue(FormattedPlaceholderTextProperty, value);
        }

        public bool CanClear
        {
            get => (bool) GetValue(CanClearProperty);
            set => SetValue(CanClearProperty, value);
        }

        public ErrorDisplay ErrorDisplay { get; set; }

        public event EventHandler<TextChangedEventArgs> ErrorTextChanged;

        /// <summary>
        /// Passes both the previous and the new error text to subscribers through
        /// TextChangedEventArgs.
        /// </summary>
        private void OnErrorTextChangedInternal(string oldValue, string newValue)
        {
            ErrorTextChanged?.Invoke(this, new TextChangedEventArgs(oldValue, newValue));
        }

        /// <summary>
        /// For example, Mask "XX-XX" gives {2:'-'}, and Mask "+7 (XXX)" gives {0:'+', 1:'7', 2:' ',
        /// 3:'(', 7:')'}.
        /// </summary>
        private void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                _positions = null;
                return;
            }

            var positions = new Dictionary<int, char>();
            for (var i = 0; i < Mask.Length; i++)
            {
                if (Mask[i] != 'X')
                    positions.Add(i, Mask[i]);
            }

            _positions = positions;
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            if (!(sender is Entry entry))
                return;

            var text = entry.Text;
            // When the text is empty or whitespace, the leading run of literals is prefilled so
            // the user starts typing after them.
            if (string.IsNullOrWhiteSpace(text))
            {
                if (_positions == null)
                    return;

                foreach (var pos in _positions)
                {
                    var prefixLength = string.IsNullOrWhiteSpace(text) ? 0 : text.Length;
                    // The loop stops at a space literal or at the first literal not adjacent to
                    // the text built so far, so with Mask "+7 (XXX)" an empty entry becomes "+7".
                    if (pos.Value == ' ' || pos.Value == 'X' || pos.Key != prefixLength)
                        break;

                    var val = pos.Value.ToString();
                    text = string.IsNullOrWhiteSpace(text) ? val : text.Insert(pos.Key, val);
                }

                // Text is assigned only when it changed, because assigning it raises TextChanged
                // again and re-enters this handler.
                if (entry.Text != text)
                    entry.Text = text;

                return;
            }

            if (Mask.IsNotNullOrEmpty())
            {
                // A jump of more than two characters over the old length, such as pasting "+7 999
                // 123" over "+7", strips the "+7" and every non-digit and leaves "999123" for the
                // literal loop to reformat. A null old text makes this comparison false.
                if (_hasPhoneMaskType && text.Length > (args.OldTextValue?.Length + "+7".Length))
                {
                    if (text.StartsWith("+7"))
                    {
                        text = text.Remove(0, 2);
                        text = new string(text.Where(char.IsDigit).ToArray());
                    }
                }

                // Text longer than the mask loses its last character, and that assignment re-runs
                // this handler with the shorter text.
                if (text.Length > Mask.Length)
                {
                    entry.Text = text.Remove(text.Length - 1);
                    return;
                }
            }

            // A literal is inserted at each position that lies within the text and does not
            // already hold it. For example, with Mask "XXX-XX" and text "1234", index 3 holds '4',
            // so '-' is inserted, giving "123-4".
            if (_positions != null)
            {
                foreach (var pair in _positions)
                {
                    if (text.Length >= pair.Key + 1)
                    {
                        var val = pair.Value.ToString();
                        if (text.Substring(pair.Key, 1) != val)
                            text = text.Insert(pair.Key, val);
                    }
                }
            }

            if (entry.Text != text)
                entry.Text = text;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == MaskProperty.PropertyName)
            {
                SetPositions();
                // Removing the handler before adding it keeps it from being attached twice across
                // repeated Mask changes, and an empty mask leaves it detached.
                TextChanged -= OnEntryTextChanged;

                if (!string.IsNullOrEmpty(Mask))
                {
                    _hasPhoneMaskType = Mask.StartsWith("+7");
                    TextChanged += OnEntryTextChanged;
                }

                // Reformats the existing Text against the new mask at once, without waiting for
                // the next edit.
                OnEntryTextChanged(this, new TextChangedEventArgs(Text, Text));
            }
        }

        /// <summary>
        /// After this, later edits stay as typed until a new non-empty Mask is assigned and
        /// re-attaches the handler.
        /// </summary>
        public void Wipe()
        {
            TextChanged -= OnEntryTextChanged;
        }
    }
}
