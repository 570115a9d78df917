/*
 * Wraps an HEntry inside an HEntryFieldLayout to build a titled input field, and exposes the
 * entry's settings as bindable properties of its own. Values flow from this control to the entry
 * through OnPropertyChanged. The entry's text and focus flow back through OnEntryPropertyChanged,
 * so both sides stay in step. A trailing icon label next to the entry is rebuilt by UpdateTrailing
 * whenever text, password state, validation or trailing options change, and acts as a password
 * toggle, a checkmark or a clear button. Taps and focus requests on the field are redirected to
 * the inner entry.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Common.Inputs.Base;
using Galralio.Core.Common.Inputs.Keyboard;
using Galralio.Views.Controls.UiKit.Inputs.Fields.Base;
using Galralio.Views.Controls.UiKit.Inputs.Fields.Layouts;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Inputs.Fields
{
    /// <summary>
    /// Composite field control that owns one HEntry and one icon Label, hands both to its layout,
    /// and installs the layout as FieldContent; callers interact with this control, not with the
    /// parts.
    /// </summary>
    public class HEntryField : HFieldBase
    {
        /// <summary>
        /// Layout that positions the entry and the trailing icon; it also receives this control and
        /// is told about error state in UpdateTextColor.
        /// </summary>
        private readonly HEntryFieldLayout _layout;
        /// <summary>
        /// Inner text input that does the actual editing; most input-related properties below are
        /// copied onto it.
        /// </summary>
        private readonly HEntry _entry;
        /// <summary>
        /// Trailing icon whose text, color, size and tap command are fully replaced on each
        /// UpdateTrailing call.
        /// </summary>
        private readonly Label _trailingIcon;

        /// <summary>
        /// Several defaults here are taken from the matching HEntry property, so the wrapper and
        /// the inner entry start out with the same values before anything is set.
        /// </summary>
        public static readonly BindableProperty FormatterProperty = BindableProperty.Create(nameof(Formatter),
            typeof(ITextFormatter), typeof(HEntryField), HEntry.FormatterProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword),
            typeof(bool), typeof(HEntryField), HEntry.IsPasswordProperty.DefaultValue, BindingMode.TwoWay);

        /// <summary>
        /// OneWayToSource, so the value is pushed out to a bound source; the control flips it
        /// itself when the password icon is tapped.
        /// </summary>
        public static readonly BindableProperty IsPasswordVisibleProperty = BindableProperty.Create(
            nameof(IsPasswordVisible), typeof(bool), typeof(HEntryField), false, BindingMode.OneWayToSource);

        /// <summary>
        /// Defaults to null and is forwarded unchanged to the inner entry.
        /// </summary>
        public static readonly BindableProperty PasswordCharProperty = BindableProperty.Create(nameof(PasswordChar),
            typeof(char?), typeof(HEntryField), null, BindingMode.TwoWay);

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title),
            typeof(string), typeof(HEntryField), null, BindingMode.TwoWay);

        public static readonly BindableProperty TitleCollapsedFontSizeProperty = BindableProperty.Create(
            nameof(TitleCollapsedFontSize), typeof(double), typeof(HEntryField), 12d,
            BindingMode.TwoWay);

        public static readonly BindableProperty TitleExpandedFontSizeProperty = BindableProperty.Create(
            nameof(TitleExpandedFontSize), typeof(double), typeof(HEntryField), 17d,
            BindingMode.TwoWay);

        public static readonly BindableProperty TitleFontFamilyProperty = BindableProperty.Create(
            nameof(TitleFontFamily), typeof(string), typeof(HEntryField),
            HFieldBase.FontFamilyProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty TitleCollapsedFontFamilyProperty = BindableProperty.Create(
            nameof(TitleCollapsedFontFamily), typeof(string), typeof(HEntryField),
            HFieldBase.FontFamilyProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create(
            nameof(TitleFontAttributes), typeof(FontAttributes), typeof(HEntryField),
            HFieldBase.FontAttributesProperty.DefaultValue,
            BindingMode.TwoWay);

        public static readonly BindableProperty TitleTextColorProperty = BindableProperty.Create(
            nameof(TitleTextColor), typeof(Color), typeof(HEntryField),
            Color.Gray, BindingMode.TwoWay);

        public static readonly BindableProperty TitleCollapsedTextColorProperty = BindableProperty.Create(
            nameof(TitleCollapsedTextColor), typeof(Color), typeof(HEntryField),
            Color.Gray, BindingMode.TwoWay);

        /// <summary>
        /// With Default, the icon depends on IsPassword: a visibility toggle for passwords,
        /// otherwise a clear button; see UpdateTrailing.
        /// </summary>
        public static readonly BindableProperty TrailingProperty = BindableProperty.Create(nameof(Trailing),
            typeof(HEntryFieldTrailingOptions), typeof(HEntryField),
            HEntryFieldTrailingOptions.Default, BindingMode.TwoWay);

        public static readonly BindableProperty TrailingClearButtonColorProperty = BindableProperty.Create(
            nameof(TrailingClearButtonColor), typeof(Color), typeof(HEntryField),
            HFieldBase.PlaceholderColorProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty TrailingPasswordIconColorProperty = BindableProperty.Create(
            nameof(TrailingPasswordIconColor), typeof(Color), typeof(HEntryField),
            HFieldBase.PlaceholderColorProperty.DefaultValue, BindingMode.TwoWay);

        /// <summary>
        /// Multiplier on the icon's base font size, which is 18 normally and 24 for the password
        /// icon.
        /// </summary>
        public static readonly BindableProperty TrailingIconScaleProperty = BindableProperty.Create(
            nameof(TrailingIconScale), typeof(double), typeof(HEntryField),
            1d, BindingMode.TwoWay);

        public static readonly BindableProperty TrailingCheckmarkColorProperty = BindableProperty.Create(
            nameof(TrailingCheckmarkColor), typeof(Color), typeof(HEntryField),
            Color.Green, BindingMode.TwoWay);

        public static readonly BindableProperty TrailingVerticalPositionProperty = BindableProperty.Create(
            nameof(TrailingVerticalPosition), typeof(HEntryFieldTrailingVerticalPosition), typeof(HEntryField),
            HEntryFieldTrailingVerticalPosition.FieldCenter, BindingMode.TwoWay);

        public static readonly BindableProperty RemainingTextColorProperty = BindableProperty.Create(
            nameof(RemainingTextColor), typeof(Color), typeof(HEntryField),
            HEntry.RemainingTextColorProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty RemainingTextColorUsageProperty = BindableProperty.Create(
            nameof(RemainingTextColorUsage), typeof(HEntryFieldRemainingTextColorUsage), typeof(HEntryField),
            HEntry.RemainingTextColorUsageProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderBehaviourProperty = BindableProperty.Create(
            nameof(PlaceholderBehaviour), typeof(HEntryPlaceholderBehaviour), typeof(HEntryField),
            HEntry.PlaceholderBehaviourProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty TextContentTypeProperty = BindableProperty.Create(nameof(TextContentType),
            typeof(HTextContentType), typeof(HEntryField), HEntry.TextContentTypeProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty HorizontalTitleTextAlignmentProperty = BindableProperty.Create(
            nameof(HorizontalTitleTextAlignment), typeof(TextAlignment), typeof(HEntryField),
            TextAlignment.Start, BindingMode.TwoWay);

        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(
            nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(HEntryField),
            TextAlignment.Start, BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(
            nameof(Keyboard), typeof(HKeyboardType), typeof(HEntryField), HEntry.KeyboardProperty.DefaultValue,
            BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardCapitalizationProperty = BindableProperty.Create(
            nameof(KeyboardCapitalization), typeof(HKeyboardCapitalizationType), typeof(HEntryField),
            HEntry.KeyboardCapitalizationPropertyProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardSpellcheckProperty = BindableProperty.Create(
            nameof(KeyboardSpellcheck), typeof(HKeyboardSpellcheckType), typeof(HEntryField),
            HEntry.KeyboardSpellcheckProperty.DefaultValue, BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardSuggestionProperty = BindableProperty.Create(
            nameof(KeyboardSuggestion), typeof(HKeyboardSuggestionType), typeof(HEntryField),
            HEntry.KeyboardSuggestionTypeProperty.DefaultValue, BindingMode.TwoWay);

        /// <summary>
        /// Becomes the bottom padding of the inner entry through UpdateKeyboardOffset; the default
        /// of 16 gives Thickness(0, 0, 0, 16).
        /// </summary>
        public static readonly BindableProperty KeyboardOffsetProperty = BindableProperty.Create(nameof(KeyboardOffset),
            typeof(double), typeof(HEntry), 16d, BindingMode.TwoWay);

        /// <summary>
        /// Only triggers UpdateTextColor here; the property is not read directly in this class.
        /// </summary>
        public static readonly BindableProperty UseErrorColorForTextProperty = BindableProperty.Create(
            nameof(UseErrorColorForText), typeof(bool), typeof(HFieldBase), false, BindingMode.TwoWay);

        public ITextFormatter Formatter
        {
            get => (ITextFormatter) GetValue(FormatterProperty);
            set => SetValue(FormatterProperty, value);
        }

        public bool IsPassword
        {
            get => (bool) GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        /// <summary>
        /// Combined with IsPassword in UpdatePasswordVisibility: text is masked only when
        /// IsPassword is true and this is false.
        /// </summary>
        public bool IsPasswordVisible
        {
            get => (bool) GetValue(IsPasswordVisibleProperty);
            set => SetValue(IsPasswordVisibleProperty, value);
        }

        public char? PasswordChar
        {
            get => (char?) GetValue(PasswordCharProperty);
            set => SetValue(PasswordCharProperty, value);
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public double TitleCollapsedFontSize
        {
            get => (double) GetValue(TitleCollapsedFontSizeProperty);
            set => SetValue(TitleCollapsedFontSizeProperty, value);
        }

        public double TitleExpandedFontSize
        {
            get => (double) GetValue(TitleExpandedFontSizeProperty);
            set => SetValue(TitleExpandedFontSizeProperty, value);
        }

        public string TitleFontFamily
        {
            get => (string) GetValue(TitleFontFamilyProperty);
            set => SetValue(TitleFontFamilyProperty, value);
        }

        public string TitleCollapsedFontFamily
        {
            get => (string) GetValue(TitleCollapsedFontFamilyProperty);
            set => SetValue(TitleCollapsedFontFamilyProperty, value);
        }

        public FontAttributes TitleFontAttributes
        {
            get => (FontAttributes) GetValue(TitleFontAttributesProperty);
            set => SetValue(TitleFontAttributesProperty, value);
        }

        public Color TitleTextColor
        {
            get => (Color) GetValue(TitleTextColorProperty);
            set => SetValue(TitleTextColorProperty, value);
        }

        public Color TitleCollapsedTextColor
        {
            get => (Color) GetValue(TitleCollapsedTextColorProperty);
            set => SetValue(TitleCollapsedTextColorProperty, value);
        }

        public HEntryFieldTrailingOptions Trailing
        {
            get => (HEntryFieldTrailingOptions) GetValue(TrailingProperty);
            set => SetValue(TrailingProperty, value);
        }

        public Color TrailingClearButtonColor
        {
            get => (Color) GetValue(TrailingClearButtonColorProperty);
            set => SetValue(TrailingClearButtonColorProperty, value);
        }

        public Color TrailingPasswordIconColor
        {
            get => (Color) GetValue(TrailingPasswordIconColorProperty);
            set => SetValue(TrailingPasswordIconColorProperty, value);
        }

        public double TrailingIconScale
        {
            get => (double) GetValue(TrailingIconScaleProperty);
            set => SetValue(TrailingIconScaleProperty, value);
        }

        public Color TrailingCheckmarkColor
        {
            get => (Color) GetValue(TrailingCheckmarkColorProperty);
            set => SetValue(TrailingCheckmarkColorProperty, value);
        }

        public HEntryFieldTrailingVerticalPosition TrailingVerticalPosition
        {
            get => (HEntryFieldTrailingVerticalPosition) GetValue(TrailingVerticalPositionProperty);
            set => SetValue(TrailingVerticalPositionProperty, value);
        }
        
        public Color RemainingTextColor
        {
            get => (Color) GetValue(RemainingTextColorProperty);
            set => SetValue(RemainingTextColorProperty, value);
        }

        public HEntryFieldRemainingTextColorUsage RemainingTextColorUsage
        {
            get => (HEntryFieldRemainingTextColorUsage) GetValue(RemainingTextColorUsageProperty);
            set => SetValue(RemainingTextColorUsageProperty, value);
        }

        public HEntryPlaceholderBehaviour PlaceholderBehaviour
        {
            get => (HEntryPlaceholderBehaviour) GetValue(PlaceholderBehaviourProperty);
            set => SetValue(PlaceholderBehaviourProperty, value);
        }

        public HTextContentType TextContentType
        {
            get => (HTextContentType) GetValue(TextContentTypeProperty);
            set => SetValue(TextContentTypeProperty, value);
        }

        public TextAlignment HorizontalTitleTextAlignment
        {
            get => (TextAlignment) GetValue(HorizontalTitleTextAlignmentProperty);
            set => SetValue(HorizontalTitleTextAlignmentProperty, value);
        }

        public TextAlignment HorizontalTextAlignment
        {
            get => (TextAlignment) GetValue(HorizontalTextAlignmentProperty);
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }

        public HKeyboardType Keyboard
        {
            get => (HKeyboardType) GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public HKeyboardCapitalizationType KeyboardCapitalization
        {
            get => (HKeyboardCapitalizationType) GetValue(KeyboardCapitalizationProperty);
            set => SetValue(KeyboardCapitalizationProperty, value);
        }

        public HKeyboardSpellcheckType KeyboardSpellcheck
        {
            get => (HKeyboardSpellcheckType) GetValue(KeyboardSpellcheckProperty);
            set => SetValue(KeyboardSpellcheckProperty, value);
        }

        public HKeyboardSuggestionType KeyboardSuggestion
        {
            get => (HKeyboardSuggestionType) GetValue(KeyboardSuggestionProperty);
            set => SetValue(KeyboardSuggestionProperty, value);
        }

        public double KeyboardOffset
        {
            get => (double)GetValue(KeyboardOffsetProperty);
            set => SetValue(KeyboardOffsetProperty, value);
        }

        public bool UseErrorColorForText
        {
            get => (bool) GetValue(UseErrorColorForTextProperty);
            set => SetValue(UseErrorColorForTextProperty, value);
        }

        /// <summary>
        /// Builds the parts in a fixed order: the entry first, then the icon, then the layout that
        /// needs both, then the initial state, and finally installs the layout.
        /// </summary>
        public HEntryField()
        {
            // Seeds the entry from this control's current property values, which at this point are
            // still their defaults; later changes reach it through OnPropertyChanged.
            _entry = new HEntry
            {
                IsEnabled = IsEnabled,
                PasswordChar = PasswordChar,
                Margin = new Thickness(0, 6, 0, 0),
                Formatter = Formatter,
                Text = Text,
                Placeholder = Placeholder,
                TextColor = TextColor,
                PlaceholderColor = PlaceholderColor,
                RemainingTextColor = RemainingTextColor,
                FontSize = FontSize,
                FontFamily = FontFamily,
                FontAttributes = FontAttributes,
                Keyboard = Keyboard,
                KeyboardCapitalization = KeyboardCapitalization,
                KeyboardSpellcheck = KeyboardSpellcheck,
                KeyboardSuggestion = KeyboardSuggestion,
                ReturnType = ReturnType,
                ReturnCommand = ReturnCommand,
                ReturnCommandParameter = ReturnCommandParameter,
                TextContentType = TextContentType,
                MaxLength = MaxLength,
                RemainingTextColorUsage = RemainingTextColorUsage,
                PlaceholderBehaviour = PlaceholderBehaviour
            };

            // binding
            _entry.PropertyChanged += OnEntryPropertyChanged;
            // Relays the entry's Completed event through SendCompleted so listeners on the field
            // are notified.
            _entry.Completed += OnCompleted;

            _trailingIcon = new Label
            {
                FontFamily = "GalralioIcons",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = TrailingClearButtonColor
            };

            // Clipping keeps the layout's children inside the field bounds.
            _layout = new HEntryFieldLayout(this, _entry, _trailingIcon)
            {
                IsClippedToBounds = true
            };

            // Applies password masking, icon, bottom padding and colors once, because
            // OnPropertyChanged only reacts to later changes.
            UpdatePasswordVisibility();
            UpdateTrailing();
            UpdateKeyboardOffset();
            UpdateTextColor();

            // Redirects Focus and Unfocus calls made on the field to the inner entry.
            FocusChangeRequested += OnFocusChangeRequested;

            // A tap anywhere on the field focuses the inner entry through OnTapped.
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(OnTapped)
            });

            FieldContent = _layout;
        }

        /// <summary>
        /// Forwards a changed property of this control to the inner entry or to the matching Update
        /// method; properties with no case here are not forwarded.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // The base constructor can raise property changes before the constructor body has
            // created the entry; this guard ignores those calls.
            if (_entry == null) return;
            
            switch (propertyName)
            {
                case nameof(IsEnabled):
                    _entry.IsEnabled = IsEnabled;
                    break;
                
                case nameof(Formatter):
                    _entry.Formatter = Formatter;
                    break;

                // Both flags feed the masking and the password icon glyph, so both must be
                // refreshed.
                case nameof(IsPassword):
                case nameof(IsPasswordVisible):
                    UpdatePasswordVisibility();
                    UpdateTrailing();
                    break;

                case nameof(PasswordChar):
                    _entry.PasswordChar = PasswordChar;
                    break;

                // Pushes the text into the entry, then refreshes colors and the icon, because
                // clear and password icons are hidden when text is empty; the echo back from
                // OnEntryPropertyChanged sets the same value and raises no further change.
                case nameof(Text):
                    _entry.Text = Text;
                    UpdateTextColor();
                    UpdateTrailing();
                    break;

                case nameof(Placeholder):
                    _entry.Placeholder = Placeholder;
                    break;

                case nameof(TextColor):
                case nameof(PlaceholderColor):
                case nameof(RemainingTextColor):
                case nameof(ErrorTextColor):
                case nameof(UseErrorColorForText):
                // Focus can change the border and therefore the error state computed in
                // UpdateTextColor.
                case nameof(IsFocused):
                    UpdateTextColor();
                    break;

                case nameof(RemainingTextColorUsage):
                    _entry.RemainingTextColorUsage = RemainingTextColorUsage;
                    break;

                case nameof(PlaceholderBehaviour):
                    _entry.PlaceholderBehaviour = PlaceholderBehaviour;
                    break;

                case nameof(FontSize):
                    _entry.FontSize = FontSize;
                    break;

                case nameof(FontFamily):
                    _entry.FontFamily = FontFamily;
                    break;

                case nameof(FontAttributes):
                    _entry.FontAttributes = FontAttributes;
                    break;

                case nameof(Keyboard):
                    _entry.Keyboard = Keyboard;
                    break;

                case nameof(KeyboardCapitalization):
                    _entry.KeyboardCapitalization = KeyboardCapitalization;
                    break;

                case nameof(KeyboardSpellcheck):
                    _entry.KeyboardSpellcheck = KeyboardSpellcheck;
                    break;

                case nameof(KeyboardSuggestion):
                    _entry.KeyboardSuggestion = KeyboardSuggestion;
                    break;

                case nameof(ReturnType):
                    _entry.ReturnType = ReturnType;
                    break;

                case nameof(ReturnCommand):
                    _entry.ReturnCommand = ReturnCommand;
                    break;

                case nameof(ReturnCommandParameter):
                    _entry.ReturnCommandParameter = ReturnCommandParameter;
                    break;

                case nameof(TextContentType):
                    _entry.TextContentType = TextContentType;
                    break;

                case nameof(MaxLength):
                    _entry.MaxLength = MaxLength;
                    break;

                case nameof(Trailing):
                case nameof(TrailingCheckmarkColor):
                case nameof(TrailingClearButtonColor):
                case nameof(TrailingPasswordIconColor):
                case nameof(TrailingIconScale):
                    UpdateTrailing();
                    break;

                // Alignment other than Start makes the entry re-measure whenever its text changes;
                // for example, Center gives true and Start gives false.
                case nameof(HorizontalTextAlignment):
                    _entry.ShouldInvalidateMeasureOnTextChange = HorizontalTextAlignment != TextAlignment.Start;
                    break;
                
                case nameof(KeyboardOffset):
                    UpdateKeyboardOffset();
                    break;
            }
        }

        /// <summary>
        /// Gives direct access to the inner entry while hiding this member from editor completion
        /// lists.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public HEntry GetHEntry() => _entry;

        /// <summary>
        /// Validation can switch the CheckmarkIfValid icon on or off and can change the border
        /// color that decides error state, so both are refreshed.
        /// </summary>
        protected override void OnValidationStatusChanged()
        {
            base.OnValidationStatusChanged();
            UpdateTrailing();
            UpdateTextColor();
        }

        /// <summary>
        /// Focus is posted to the main thread rather than called inline from the gesture command.
        /// </summary>
        private void OnTapped()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _entry.Focus();
            });
        }

        /// <summary>
        /// Clear button action: empties Text, which reaches the entry through OnPropertyChanged,
        /// and then puts focus back in the entry.
        /// </summary>
        private void OnTrailingAction()
        {
            Text = string.Empty;
            OnTapped();
        }

        /// <summary>
        /// Password icon action; the change runs through OnPropertyChanged, which updates masking
        /// and swaps the glyph.
        /// </summary>
        private void OnPasswordTrailingAction()
        {
            IsPasswordVisible = !IsPasswordVisible;
        }

        /// <summary>
        /// Chooses the icon state from the options, in priority order. First, Default plus
        /// IsPassword gives the password toggle. Next, a checkmark for Checkmark, or for
        /// CheckmarkIfValid when validation passes. Last, the clear button for Default or
        /// ClearButton with non-empty text. Any other case leaves the icon hidden with no command.
        /// </summary>
        private void UpdateTrailing()
        {
            var isVisible = false;
            var fontSize = 18d;
            var padding = new Thickness(6, 0);
            string icon = null;
            Command command = null;
            Color color = Color.Transparent;

            // The password toggle is shown only when text exists, at 24 points with less right
            // padding; with scale 1.5 the size is 24 × 1.5 = 36.
            if (Trailing == HEntryFieldTrailingOptions.Default && IsPassword)
            {
                isVisible = !string.IsNullOrEmpty(Text);
                fontSize = 24d;
                icon = IsPasswordVisible ? "\ue8e1" : "\ue8e0";
                color = TrailingPasswordIconColor;
                padding = new Thickness(6, 0, 3, 0);
                command = new Command(OnPasswordTrailingAction);
            }
            else if (Trailing == HEntryFieldTrailingOptions.CheckmarkIfValid && (InputEntity?.IsValidationValid ?? false)
                     || Trailing == HEntryFieldTrailingOptions.Checkmark)
            {
                // The checkmark is always visible in this branch and gets no command, so it does
                // not react to taps.
                isVisible = true;
                icon = "\ue8df";
                color = TrailingCheckmarkColor;
            }
            else if (Trailing == HEntryFieldTrailingOptions.Default || Trailing == HEntryFieldTrailingOptions.ClearButton)
            {
                // Empty text leaves the defaults from above, so the icon stays hidden; with text
                // and scale 1, the clear icon is 18 × 1 = 18 points.
                if (!string.IsNullOrEmpty(Text))
                {
                    isVisible = true;
                    icon = "\ue844";
                    color = TrailingClearButtonColor;
                    command = new Command(OnTrailingAction);
                }
            }

            _trailingIcon.IsVisible = isVisible;
            _trailingIcon.Text = icon;
            _trailingIcon.TextColor = color;
            // Scaling is applied last, so every branch's base size goes through TrailingIconScale.
            _trailingIcon.FontSize = fontSize * TrailingIconScale;
            _trailingIcon.Padding = padding;

            // Turns the touch effect on or off to match whether the chosen state has an action.
            SetTrailingButtonCommand(command);
        }

        private void UpdateKeyboardOffset()
        {
            // Only the bottom edge is padded; the other sides are always zero.
            _entry.Padding = new Thickness(0, 0, 0, KeyboardOffset);
        }

        /// <summary>
        /// Derives the error flag from the border color and not from a separate validation value,
        /// so any state that produces ErrorBorderColor counts as an error.
        /// </summary>
        private void UpdateTextColor()
        {
            _layout.IsErrorState = GetBorderColor() == ErrorBorderColor;
            // The layout refresh runs after the flag is set, so it sees the current state.
            _layout.UpdateTextColor();

            _entry.TextColor = TextColor;
            _entry.PlaceholderColor = PlaceholderColor;
            _entry.RemainingTextColor = RemainingTextColor;
        }

        /// <summary>
        /// A null command also turns off the native press animation, so hidden or passive icons
        /// show no feedback.
        /// </summary>
        private void SetTrailingButtonCommand(Command command)
        {
            if (command != null)
            {
                TouchEffect.SetNativeAnimation(_trailingIcon, true);
                TouchEffect.SetCommand(_trailingIcon, command);
            }
            else
            {
                TouchEffect.SetNativeAnimation(_trailingIcon, false);
                TouchEffect.SetCommand(_trailingIcon, null);
            }
        }

        /// <summary>
        /// Masking is active only when IsPassword is true and IsPasswordVisible is false; for
        /// example, true and true shows the text in plain form.
        /// </summary>
        private void UpdatePasswordVisibility()
        {
            _entry.IsPassword = IsPassword && !IsPasswordVisible;
        }

        /// <summary>
        /// Handles Focus and Unfocus calls on the field, and reports through e.Result whether the
        /// inner entry accepted focus.
        /// </summary>
        private void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            // With a phone keyboard and blank text, the literal "+7 (" is written into the entry
            // before focus moves.
            if (_entry.Keyboard == HKeyboardType.Phone && string.IsNullOrWhiteSpace(_entry.Text))
            {
                _entry.Text = "+7 (";
            }

            if (e.Focus)
            {
                e.Result = _entry.Focus();
            }
            else
            {
                _entry.Unfocus();
            }
        }

        /// <summary>
        /// Carries the entry's changes back to this control: Text becomes the field's Text, and
        /// focus is mirrored into the read-only IsFocused property.
        /// </summary>
        private void OnEntryPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Writing back the same value raises no new change, which ends the round trip with
                // OnPropertyChanged.
                case nameof(Text):
                    Text = _entry.Text;
                    break;

                case nameof(IsFocused):
                    // IsFocused is read-only, so it is set through its property key; the change
                    // then reaches OnPropertyChanged and refreshes colors.
                    SetValueFromRenderer(IsFocusedPropertyKey, _entry.IsFocused);
                    break;
            }

            // Runs after any entry property change, so clearing a phone field, for example with
            // the clear button, writes "+7 (" straight back; that write raises one more change,
            // which stops here because the text is no longer blank.
            if (_entry.Keyboard == HKeyboardType.Phone && string.IsNullOrWhiteSpace(_entry.Text))
            {
                _entry.Text = "+7 (";
            }
        }

        private void OnCompleted(object sender, EventArgs e)
        {
            SendCompleted();
        }
    }
}
