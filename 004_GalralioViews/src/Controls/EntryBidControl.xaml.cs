/*
 * Provides a bordered input with a floating placeholder, an optional header, a clear icon, a
 * password toggle and an error label, backed by either a phone entry or a text entry chosen by
 * EntryType. Bindable properties are pushed into the child views through their change handlers,
 * while the entries' TextChanged handlers write typed input back into Text, which binds two-way.
 * ShowPlaceholder works out whether the placeholder should sit centred or float above the input,
 * and animates its height between the two states. Focus changes, text changes and error text all
 * pass through SetBorderColor, which picks the error border only while the error label is visible
 * and ErrorText is non-empty.
 */
using System;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Extensions.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryBidControl : LightGrid
    {
        /// <summary>
        /// Defaults to a plain text entry, and its handler hides every input part before showing
        /// the ones for the chosen type.
        /// </summary>
        public static readonly BindableProperty EntryTypeProperty =
            BindableObjectExtensions.Create<EntryControlType, EntryBidControl>(nameof(EntryType),
                c => c.OnEntryTypePropertyChanged,
                EntryControlType.Text,
                BindingMode.OneTime);

        /// <summary>
        /// Two-way, so typing in either entry reaches the bound source through the TextChanged
        /// handlers below.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableObjectExtensions.Create<string, EntryBidControl>(nameof(Text),
                c => c.OnTextPropertyChanged,
                string.Empty,
                BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderProperty =
            BindableObjectExtensions.Create<string, EntryBidControl>(nameof(Placeholder),
                c => c.OnPlaceholderPropertyChanged,
                string.Empty,
                BindingMode.OneTime);

        public static readonly BindableProperty HeaderProperty =
            BindableObjectExtensions.Create<string, EntryBidControl>(nameof(Header),
                c => c.OnHeaderPropertyChanged,
                string.Empty,
                BindingMode.OneTime);

        public static readonly BindableProperty ReturnCommandProperty =
            BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(EntryBidControl), null);

        public static readonly BindableProperty ReturnCommandParameterProperty =
            BindableProperty.Create(nameof(ReturnCommandParameter), typeof(object), typeof(EntryBidControl), null);

        /// <summary>
        /// Its handler only toggles HeaderLabel visibility; the header text comes from Header, or
        /// from Placeholder when Header is empty.
        /// </summary>
        public static readonly BindableProperty ShowHeaderLabelProperty =
            BindableObjectExtensions.Create<bool, EntryBidControl>(nameof(ShowHeaderLabel),
                c => c.OnShowHeladerLabelPropertyChanged,
                false,
                BindingMode.OneTime);

        public static readonly BindableProperty ShowInternalLabelProperty =
            BindableObjectExtensions.Create<bool, EntryBidControl>(nameof(ShowInternalLabel),
                c => c.OnShowInternalLabelPropertyChanged,
                false,
                BindingMode.OneTime);

        public static readonly BindableProperty InputFieldBackgroundColorProperty =
            BindableObjectExtensions.Create<Color, EntryBidControl>(nameof(InputFieldBackgroundColor),
                c => c.OnInputFieldBackgroundColorPropertyChanged,
                Color.Transparent,
                BindingMode.OneTime);

        public static readonly BindableProperty CapitalizeInputProperty =
            BindableObjectExtensions.Create<bool, EntryBidControl>(nameof(CapitalizeInput),
                c => c.OnCapitalizeInputPropertyChanged,
                false,
                BindingMode.OneTime);

        public static readonly BindableProperty KeyboardProperty =
            BindableObjectExtensions.Create<Keyboard, EntryBidControl>(nameof(Keyboard),
                c => c.OnKeyboardPropertyChanged,
                null, BindingMode.OneTime);

        public static readonly BindableProperty IsReadOnlyProperty =
            BindableObjectExtensions.Create<bool, EntryBidControl>(nameof(IsReadOnly),
                c => c.OnIsReadOnlyPropertyChanged,
                false,
                BindingMode.OneTime);

        /// <summary>
        /// The default of -1 is passed straight to TextInputEntry.MaxLength; the phone entry gets
        /// no length limit.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty =
            BindableObjectExtensions.Create<int, EntryBidControl>(nameof(MaxLength),
                c => c.OnMaxLengthPropertyChanged,
                -1,
                BindingMode.OneTime);

        public static readonly BindableProperty IsClearVisibleProperty =
            BindableObjectExtensions.Create<bool, EntryBidControl>(nameof(IsClearVisible),
                c => c.OnIsClearVisibleChanged,
                false,
                BindingMode.OneTime);

        /// <summary>
        /// The normal border colour; SetBorderColor swaps in ErrorBorderColor only while an error
        /// is shown.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableObjectExtensions.Create<Color, EntryBidControl>(nameof(BorderColor),
                c => c.OnBorderColorPropertyChanged,
                (Color) CoreColors.BorderColor,
                BindingMode.OneTime);

        public static readonly BindableProperty ErrorBorderColorProperty =
            BindableObjectExtensions.Create<Color, EntryBidControl>(nameof(ErrorBorderColor),
                c => c.OnErrorBorderColorPropertyChanged,
                (Color) CoreColors.AccentColor,
                BindingMode.OneTime);

        /// <summary>
        /// Two-way like Text; its handler copies the value into ErrorLabel and recomputes the
        /// border.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty =
            BindableObjectExtensions.Create<string, EntryBidControl>(nameof(ErrorText),
                c => c.OnErrorTextPropertyChanged,
                string.Empty,
                BindingMode.TwoWay);

        /// <summary>
        /// Names the height animation that ShowPlaceholder starts on the placeholder label.
        /// </summary>
        private const string PlaceholderLabelAnimationName = "PlaceholderLabelAnimationName";
        /// <summary>
        /// Label height while the placeholder sits centred in an empty, unfocused input.
        /// </summary>
        private const double PlaceholderLabelEmptyStateHeight = 30d;
        /// <summary>
        /// Label height once the placeholder has floated up above entered or focused text.
        /// </summary>
        private const double PlaceholderLabelNotEmptyStateHeight = 14d;
        /// <summary>
        /// Set only while PhoneInput_TextChanged writes Text, so OnTextPropertyChanged does not
        /// write the value back into the phone entry the user is typing in.
        /// </summary>
        private bool _ignoreTextChange;

        /// <summary>
        /// Both entries share the same completion and focus handlers; only their TextChanged
        /// handlers differ, and each returns early when its entry is not the active type.
        /// </summary>
        public EntryBidControl()
        {
            InitializeComponent();
            // Starts the label at the centred height, matching an empty input before any text
            // arrives.
            InternalPlaceHolderLabel.HeightRequest = PlaceholderLabelEmptyStateHeight;
            PhoneInputEntry.TextChanged += PhoneInput_TextChanged;
            PhoneInputEntry.Completed += TextInputEntry_Completed;
            PhoneInputEntry.Focused += InputFocusChanged;
            PhoneInputEntry.Unfocused += InputFocusChanged;
            TextInputEntry.TextChanged += TextInput_TextChanged;
            TextInputEntry.Completed += TextInputEntry_Completed;
            TextInputEntry.Focused += InputFocusChanged;
            TextInputEntry.Unfocused += InputFocusChanged;
        }
        
        public EntryControlType EntryType
        {
            get => (EntryControlType) GetValue(EntryTypeProperty);
            set => SetValue(EntryTypeProperty, value);
        }

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string) GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string Header
        {
            get => (string) GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public ICommand ReturnCommand
        {
            get => (ICommand) GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        public object ReturnCommandParameter
        {
            get => GetValue(ReturnCommandParameterProperty);
            set => SetValue(ReturnCommandParameterProperty, value);
        }

        public bool ShowHeaderLabel
        {
            get => (bool) GetValue(ShowHeaderLabelProperty);
            set => SetValue(ShowHeaderLabelProperty, value);
        }

        public bool ShowInternalLabel
        {
            get => (bool) GetValue(ShowInternalLabelProperty);
            set => SetValue(ShowInternalLabelProperty, value);
        }

        public Color InputFieldBackgroundColor
        {
            get => (Color) GetValue(InputFieldBackgroundColorProperty);
            set => SetValue(InputFieldBackgroundColorProperty, value);
        }

        public bool CapitalizeInput
        {
            get => (bool) GetValue(CapitalizeInputProperty);
            set => SetValue(CapitalizeInputProperty, value);
        }

        [TypeConverter(typeof(KeyboardTypeConverter))]
        public Keyboard Keyboard
        {
            get => (Keyboard) GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public event EventHandler Completed;

        public bool IsReadOnly
        {
            get => (bool) GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public int MaxLength
        {
            get => (int) GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        public bool IsClearVisible
        {
            get => (bool) GetValue(IsClearVisibleProperty);
            set => SetValue(IsClearVisibleProperty, value);
        }

        public Color BorderColor
        {
            get => (Color) GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color ErrorBorderColor
        {
            get => (Color) GetValue(ErrorBorderColorProperty);
            set => SetValue(ErrorBorderColorProperty, value);
        }

        public string ErrorText
        {
            get => (string) GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        /// <summary>
        /// Set from TextInputEntry alone in InputFocusChanged, so focusing the phone entry leaves
        /// it false.
        /// </summary>
        public bool IsEntryFocused { get; set; }

        /// <summary>
        /// Focuses whichever entry the current EntryType shows and hides the error label while the
        /// user edits.
        /// </summary>
        public void FocusEntry()
        {
            if (EntryType == EntryControlType.PhoneNumber)
                PhoneInputEntry.Focus();
            else
                TextInputEntry.Focus();

            ErrorLabel.IsVisible = false;
        }

        /// <summary>
        /// Mirrors FocusEntry: drops focus and brings the error label back; the border is not
        /// recomputed here, unlike ChangeErrorLabelVisibility.
        /// </summary>
        public void UnfocusEntry()
        {
            if (EntryType == EntryControlType.PhoneNumber)
                PhoneInputEntry.Unfocus();
            else
                TextInputEntry.Unfocus();

            ErrorLabel.IsVisible = true;
        }

        /// <summary>
        /// Passes AutomationId on to both inner entries with type suffixes, so UI tests can target
        /// each entry separately.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName != nameof(AutomationId)) return;

            PhoneInputEntry.AutomationId = AutomationId + "_phone";
            TextInputEntry.AutomationId = AutomationId + "_text";
        }

        /// <summary>
        /// Runs on focus and unfocus of either entry; the placeholder floats or centres and the
        /// error label hides while either entry holds focus.
        /// </summary>
        private void InputFocusChanged(object sender, EventArgs e)
        {
            IsEntryFocused = TextInputEntry.IsFocused;
            ShowPlaceholder();
            ChangeErrorLabelVisibility();
        }

        /// <summary>
        /// Serves the Completed event of both entries; subscribers to Completed are notified before
        /// ReturnCommand runs, and the command runs only when CanExecute allows it for the current
        /// parameter.
        /// </summary>
        private void TextInputEntry_Completed(object sender, EventArgs e)
        {
            Completed?.Invoke(this, e);

            if (ReturnCommand != null && ReturnCommand.CanExecute(ReturnCommandParameter))
                ReturnCommand.Execute(ReturnCommandParameter);
        }

        /// <summary>
        /// Copies text-entry input into Text, upper-casing it when CapitalizeInput is on;
        /// OnTextPropertyChanged then writes the upper-cased value back into the entry, and the
        /// resulting second TextChanged sets an equal value, which raises no further change.
        /// </summary>
        private void TextInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (EntryType == EntryControlType.PhoneNumber)
                return;

            var value = e.NewTextValue;
            if (CapitalizeInput)
                value = value?.ToUpper();

            Text = value;
        }

        /// <summary>
        /// Copies phone input into Text without letting OnTextPropertyChanged rewrite the entry
        /// mid-typing, then refreshes the mask prefix and clear icon, which depend on Text.
        /// </summary>
        private void PhoneInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (EntryType != EntryControlType.PhoneNumber) return;

            var value = e.NewTextValue;
            // Skipping equal values avoids a needless property change when the entry text was
            // itself written from Text.
            if (Text != value)
            {
                _ignoreTextChange = true;
                Text = value;
                _ignoreTextChange = false;
            }

            ShowPhoneMaskStart();
            ShowClearIcon();
        }

        /// <summary>
        /// The mask prefix is hidden only when a placeholder exists and no text is entered, so an
        /// empty field shows just the placeholder; with no placeholder the prefix is always
        /// visible.
        /// </summary>
        private void ShowPhoneMaskStart()
        {
            PhoneMaskStart.IsVisible = string.IsNullOrEmpty(Placeholder) || !string.IsNullOrEmpty(Text);
        }

        /// <summary>
        /// Clears the text entry's keyboard first so turning capitalization off leaves no
        /// word-capitalising keyboard; this also replaces any keyboard set through Keyboard, so
        /// whichever handler runs last decides the text entry's keyboard.
        /// </summary>
        private void OnCapitalizeInputPropertyChanged(bool oldValue, bool newValue)
        {
            TextInputEntry.Keyboard = null;

            if (newValue)
                TextInputEntry.Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeWord);
        }

        /// <summary>
        /// Applies to both entries, so switching EntryType later keeps the read-only state.
        /// </summary>
        private void OnIsReadOnlyPropertyChanged(bool oldValue, bool newValue)
        {
            PhoneInputEntry.IsReadOnly = newValue;
            TextInputEntry.IsReadOnly = newValue;
        }

        /// <summary>
        /// Hides all type-specific parts, then shows only those for the new type; an unknown type
        /// throws NotSupportedException.
        /// </summary>
        private void OnEntryTypePropertyChanged(EntryControlType oldValue, EntryControlType newValue)
        {
            PhoneMaskStart.IsVisible = false;
            PhoneInputEntry.IsVisible = false;
            TextInput.IsVisible = false;
            ShowPasswordIcon.IsVisible = false;

            switch (newValue)
            {
                case EntryControlType.PhoneNumber:
                    PhoneInputEntry.IsVisible = true;
                    ShowPhoneMaskStart();
                    break;
                case EntryControlType.Text:
                    TextInput.IsVisible = true;
                    break;
                case EntryControlType.Password:
                    TextInput.IsVisible = true;
                    // Password mode starts masked, and the visibility icon lets the user toggle
                    // masking via ShowPasswordIconTapped.
                    TextInputEntry.IsPassword = true;
                    ShowPasswordIcon.IsVisible = true;
                    break;
                default:
                    throw new NotSupportedException($"Not supported entry type: {newValue}");
            }
        }

        /// <summary>
        /// Placeholder and clear icon are refreshed on every change, including ones made from
        /// PhoneInput_TextChanged; only the write back into the entries is skipped while
        /// _ignoreTextChange is set.
        /// </summary>
        private void OnTextPropertyChanged(string oldValue, string newValue)
        {
            ShowPlaceholder();
            ShowClearIcon();

            if (_ignoreTextChange) return;

            if (EntryType == EntryControlType.PhoneNumber)
            {
                // Both sides are compared in cleaned form, so a bound value that differs from the
                // entry text only in formatting or country code leaves the entry and its caret
                // untouched; an empty cleaned value is always written so the entry clears.
                var newNumber = PhoneUtils.GetClearNumberWithoutCountryCode(newValue);
                var entryNumber = PhoneUtils.GetClearNumberWithoutCountryCode(PhoneInputEntry.Text);

                if (string.IsNullOrEmpty(newNumber) || newNumber != entryNumber)
                    PhoneInputEntry.Text = newNumber;
            }
            else
            {
                TextInputEntry.Text = newValue;
            }

            // When the header mirrors the placeholder, it appears only once text exists, while the
            // floating placeholder covers the empty state.
            if (ShowHeaderLabel && string.IsNullOrEmpty(Header))
                HeaderLabel.IsVisible = !string.IsNullOrEmpty(newValue);

            // A programmatic Text change while unfocused also brings the error label back and
            // recomputes the border.
            ChangeErrorLabelVisibility();
        }

        /// <summary>
        /// The header label reuses the placeholder text whenever no explicit Header is set.
        /// </summary>
        private void OnPlaceholderPropertyChanged(string oldValue, string newValue)
        {
            InternalPlaceHolderLabel.Text = newValue;
            if (string.IsNullOrEmpty(Header))
                HeaderLabel.Text = newValue;
            ShowPlaceholder();
            ShowPhoneMaskStart();
        }

        /// <summary>
        /// Decides whether the placeholder sits centred in large grey text or floats above the
        /// input in small text, and animates the label height between the two states.
        /// </summary>
        private void ShowPlaceholder()
        {
            var showInternalLabel = ShowInternalLabel;
            // The placeholder centres only with no text, a non-empty placeholder and neither entry
            // focused; for example, empty Text, placeholder "Name" and no focus give true.
            var placeHolderShouldShow = string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(Placeholder) &&
                                        !PhoneInputEntry.IsFocused && !TextInputEntry.IsFocused;
            // Read before FontSize is set below, because the current font size records the state
            // the label is already in; reading it afterwards would always match and no animation
            // would run.
            var isPlaceHolderInTheCenter = IsPlaceholderInTheCenter();

            InternalPlaceHolderLabel.FontSize = placeHolderShouldShow ? 16 : 12;
            InternalPlaceHolderLabel.IsVisible = placeHolderShouldShow;

            // Without the internal label the placeholder is only shown or hidden, with no floating
            // or animation.
            if (!showInternalLabel)
                return;
            // With the internal label on, the placeholder stays visible in small type above
            // entered or focused text instead of disappearing.
            if (!placeHolderShouldShow & showInternalLabel)
                InternalPlaceHolderLabel.IsVisible = true;
            // No change of state means no animation; for example, a second keystroke in a
            // non-empty field finds both values false and stops here.
            if (placeHolderShouldShow == isPlaceHolderInTheCenter)
                return;

            // Stops an unfinished height animation so a quick focus change does not leave two
            // animations fighting over HeightRequest.
            InternalPlaceHolderLabel.CancelAnimations();

            var labelPlaceholderHeight = PlaceholderLabelEmptyStateHeight;
            var labelPlaceholderFinishHeight = PlaceholderLabelNotEmptyStateHeight;

            // Moving back to the centre runs the animation in reverse, from 14 up to 30; floating
            // runs from 30 down to 14.
            if (placeHolderShouldShow && !isPlaceHolderInTheCenter)
            {
                labelPlaceholderHeight = PlaceholderLabelNotEmptyStateHeight;
                labelPlaceholderFinishHeight = PlaceholderLabelEmptyStateHeight;
            }

            // A centred placeholder keeps the entries near the top; a floated one pushes them 20
            // down, leaving room for the small label above.
            var top = placeHolderShouldShow ? 8 : 20;
            TextInputEntry.Margin = new Thickness(8, top, 8, 8);
            PhoneMaskStart.Margin = new Thickness(8, top, 0, 8);
            // The phone entry takes the left indent itself only when the placeholder is centred
            // and the mask prefix, which otherwise carries that indent, is hidden.
            PhoneInputEntry.Margin = new Thickness((placeHolderShouldShow && !PhoneMaskStart.IsVisible) ? 8 : 0, top, 0, 8);
            InternalPlaceHolderLabel.VerticalOptions =
                placeHolderShouldShow ? LayoutOptions.Center : LayoutOptions.Start;

            // ReSharper disable once PossibleInvalidOperationException
            InternalPlaceHolderLabel.TextColor = placeHolderShouldShow
                ? (Color) CoreColors.PlaceholderTextColor
                : (Color) CoreColors.AuctionTextColor2;

            // Animates HeightRequest over 250 ms, with a new frame every 16 ms.
            InternalPlaceHolderLabel.Animate(name: PlaceholderLabelAnimationName,
                height => { InternalPlaceHolderLabel.HeightRequest = height; },
                start: labelPlaceholderHeight,
                end: labelPlaceholderFinishHeight,
                rate: 16,
                length: 250);
        }

        /// <summary>
        /// Font size 16 is set only when the placeholder shows centred, so it doubles as the stored
        /// state for ShowPlaceholder.
        /// </summary>
        private bool IsPlaceholderInTheCenter()
        {
            return InternalPlaceHolderLabel.FontSize == 16;
        }

        /// <summary>
        /// Toggles masking of the text entry and swaps the icon glyph to match the new state.
        /// </summary>
        private void ShowPasswordIconTapped(object sender, EventArgs e)
        {
            var isPassword = !TextInputEntry.IsPassword;
            TextInputEntry.IsPassword = isPassword;

            ShowPasswordIcon.Text = isPassword ? "\uE852" : "\uE851";
        }

        /// <summary>
        /// Hides the error label before SetBorderColor runs, so the normal border colour is chosen;
        /// clearing ErrorLabel.Text leaves the ErrorText property itself unchanged.
        /// </summary>
        private void CancelIconTapped(object sender, EventArgs e)
        {
            ErrorLabel.IsVisible = false;
            InternalPlaceHolderLabel.TextColor = (Color) CoreColors.PlaceholderTextColor;
            SetBorderColor(BorderColor);
            ErrorLabel.Text = string.Empty;
            // Text is cleared, which clears the entry of the current type.
            Text = string.Empty;
        }

        /// <summary>
        /// Only toggles visibility; OnTextPropertyChanged and OnHeaderPropertyChanged can later
        /// show the header again.
        /// </summary>
        private void OnShowHeladerLabelPropertyChanged(bool oldValue, bool newValue)
        {
            HeaderLabel.IsVisible = newValue;
        }

        /// <summary>
        /// Overridden on the next ShowPlaceholder call, which derives visibility from text, focus
        /// and placeholder.
        /// </summary>
        private void OnShowInternalLabelPropertyChanged(bool oldValue, bool newValue)
        {
            InternalPlaceHolderLabel.IsVisible = newValue;
        }

        private void OnInputFieldBackgroundColorPropertyChanged(Color oldValue, Color newValue)
        {
            InputFrame.BackgroundColor = newValue;
        }

        /// <summary>
        /// Sets both entries, but a later change to CapitalizeInput replaces the text entry's
        /// keyboard.
        /// </summary>
        private void OnKeyboardPropertyChanged(Keyboard oldValue, Keyboard newValue)
        {
            PhoneInputEntry.Keyboard = newValue;
            TextInputEntry.Keyboard = newValue;
        }

        /// <summary>
        /// Setting a header always makes the header label visible, regardless of ShowHeaderLabel.
        /// </summary>
        private void OnHeaderPropertyChanged(string oldValue, string newValue)
        {
            HeaderLabel.Text = newValue;
            HeaderLabel.IsVisible = true;
        }

        private void OnMaxLengthPropertyChanged(int oldValue, int newValue)
        {
            TextInputEntry.MaxLength = newValue;
        }

        private void OnIsClearVisibleChanged(bool oldValue, bool newValue)
        {
            ShowClearIcon();
        }

        /// <summary>
        /// The clear icon shows only when enabled and Text is non-empty; the password icon padding
        /// and the input margins widen to make room for it on the right.
        /// </summary>
        private void ShowClearIcon()
        {
            var show = IsClearVisible && !string.IsNullOrEmpty(Text);

            ClearIcon.IsVisible = show;
            ShowPasswordIcon.Padding = show
                ? new Thickness(8, 0, 40, 0)
                : new Thickness(8, 0, 8, 0);
            TextInput.Margin = PhoneInput.Margin = show
                ? new Thickness(0, 0, 35, 0)
                : new Thickness(0);
        }

        /// <summary>
        /// The error border needs both a visible error label and non-empty ErrorText; a non-empty
        /// error label also tints the placeholder with the accent colour, which is not undone here
        /// when the error goes away.
        /// </summary>
        private void SetBorderColor(Color newValue)
        {
            if (!string.IsNullOrEmpty(ErrorLabel.Text))
                InternalPlaceHolderLabel.TextColor = (Color) CoreColors.AccentColor;

            InputFrame.BorderColor = ErrorLabel.IsVisible && !string.IsNullOrEmpty(ErrorText) 
                ? ErrorBorderColor : newValue;
        }

        private void OnBorderColorPropertyChanged(Color oldValue, Color newValue)
        {
            SetBorderColor(newValue);
        }

        private void OnErrorBorderColorPropertyChanged(Color oldValue, Color newValue)
        {
            // The normal colour is passed here, so the error colour is used only when an error is
            // showing.
            SetBorderColor(BorderColor);
        }

        /// <summary>
        /// Writes the message first so SetBorderColor sees the current text when tinting the
        /// placeholder.
        /// </summary>
        private void OnErrorTextPropertyChanged(string oldValue, string newValue)
        {
            ErrorLabel.Text = newValue;
            SetBorderColor(BorderColor);
        }

        /// <summary>
        /// The error label is visible only when neither entry has focus, so errors are hidden while
        /// the user edits and come back on leaving the field.
        /// </summary>
        private void ChangeErrorLabelVisibility()
        {
            ErrorLabel.IsVisible = !PhoneInputEntry.IsFocused && !TextInputEntry.IsFocused;
            SetBorderColor(BorderColor);
        }
    }
}
