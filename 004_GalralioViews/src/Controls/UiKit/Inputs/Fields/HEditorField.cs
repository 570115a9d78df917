/*
 * Wraps a multi-line editor in a field container and keeps the two in step. The constructor copies
 * the field's current property values into a new editor, hooks its events and hands it to the base
 * as field content. After that, property changes on the field are pushed to the editor by name.
 * The editor's text and focus changes flow back to the field, and focus requests on the field are
 * forwarded to the editor. A negative MaxLength is turned into no practical limit.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Galralio.Views.Controls.UiKit.Inputs.Fields.Base;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Inputs.Fields
{
    public class HEditorField : HFieldBase
    {
        /// <summary>
        /// The default is taken from Editor's own AutoSize default, so an unset field sizes like a
        /// plain Editor.
        /// </summary>
        public static readonly BindableProperty AutoSizeProperty =
            BindableProperty.Create(
                nameof(AutoSize),
                typeof(EditorAutoSizeOption),
                typeof(HEditorField),
                Editor.AutoSizeProperty.DefaultValue,
                BindingMode.TwoWay);

        /// <summary>
        /// The default of -1.0 is passed to the editor's MinHeight unchanged when the editor is
        /// built.
        /// </summary>
        public static readonly BindableProperty MinHeightProperty = BindableProperty.Create(
                nameof(MinHeight),
                typeof(double),
                typeof(HEditorField),
                -1.0,
                BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(
                nameof(Keyboard),
                typeof(Keyboard),
                typeof(HEditorField),
                InputView.KeyboardProperty.DefaultValue,
                BindingMode.TwoWay);

        private readonly CustomEditor _editor;

        public HEditorField()
        {
            // Values are copied here because changes raised before _editor is assigned are skipped
            // by OnPropertyChanged.
            _editor = new CustomEditor
            {
                IsEnabled = IsEnabled,
                Text = Text,
                Placeholder = Placeholder,
                TextColor = TextColor,
                PlaceholderColor = PlaceholderColor,
                FontSize = FontSize,
                FontFamily = FontFamily,
                FontAttributes = FontAttributes,
                Keyboard = Keyboard,
                AutoSize = AutoSize,
                MinHeight = MinHeight,
                MaxLength = MaxLength,
                BackgroundColor = Color.Transparent
            };
            _editor.PropertyChanged += OnEntryPropertyChanged;
            _editor.Completed += OnCompleted;
            FocusChangeRequested += OnFocusChangeRequested;

            // This replaces the raw MaxLength copied by the initializer with the mapped value, so
            // a negative limit becomes int.MaxValue from the start.
            UpdateMaxLength();

            FieldContent = _editor;
        }

        public EditorAutoSizeOption AutoSize
        {
            get => (EditorAutoSizeOption)GetValue(AutoSizeProperty);
            set => SetValue(AutoSizeProperty, value);
        }

        public double MinHeight
        {
            get => (double)GetValue(MinHeightProperty);
            set => SetValue(MinHeightProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Property changes raised before the constructor has assigned _editor reach this
            // override with a null editor and are ignored. The initializer copies their values
            // instead.
            if (_editor == null)
            {
                return;
            }

            switch (propertyName)
            {
                case nameof(IsEnabled):
                    _editor.IsEnabled = IsEnabled;
                    break;
                case nameof(Text):
                    _editor.Text = Text;
                    break;
                case nameof(Placeholder):
                    _editor.Placeholder = Placeholder;
                    break;
                case nameof(TextColor):
                    _editor.TextColor = TextColor;
                    break;
                case nameof(PlaceholderColor):
                    _editor.PlaceholderColor = PlaceholderColor;
                    break;
                case nameof(FontSize):
                    _editor.FontSize = FontSize;
                    break;
                case nameof(FontFamily):
                    _editor.FontFamily = FontFamily;
                    break;
                case nameof(FontAttributes):
                    _editor.FontAttributes = FontAttributes;
                    break;
                case nameof(Keyboard):
                    _editor.Keyboard = Keyboard;
                    break;
                case nameof(AutoSize):
                    _editor.AutoSize = AutoSize;
                    break;
                case nameof(MinHeight):
                    _editor.MinHeight = MinHeight;
                    break;
                // MaxLength goes through the mapping rather than a direct copy, so that negative
                // values are handled.
                case nameof(MaxLength):
                    UpdateMaxLength();
                    break;
            }
        }

        private void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            // e.Result reports whether the editor actually took focus. Unfocusing sets no result.
            if (e.Focus)
            {
                e.Result = _editor.Focus();
            }
            else
            {
                _editor.Unfocus();
            }
        }

        private void OnEntryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Writing Text raises OnPropertyChanged on the field, which copies the same string
                // back to the editor.
                case nameof(Text):
                    Text = _editor.Text;
                    return;
                case nameof(IsFocused):
                    // IsFocused is read-only on VisualElement, so it is set through its property
                    // key with SetValueFromRenderer. The field's focus state then mirrors the
                    // editor's.
                    SetValueFromRenderer(IsFocusedPropertyKey, _editor.IsFocused);
                    return;
            }
        }

        private void OnCompleted(object sender, EventArgs e) => SendCompleted();

        /// <summary>
        /// Examples: a MaxLength of -1 gives int.MaxValue, 0 stays 0 and 200 stays 200.
        /// </summary>
        private void UpdateMaxLength() => _editor.MaxLength = MaxLength < 0 ? int.MaxValue : MaxLength;
    }
}
