/*
 * Wraps a text or password entry and a phone-number entry in one control, showing one of them
 * according to EntryType and mirroring its text into the two-way bindable Text property. Each
 * bindable property's change handler pushes the new value into the child views declared in the
 * XAML, and the placeholder, header, clear icon, phone mask and error label are recomputed
 * whenever Text, focus or a related property changes. The internal placeholder floats: while the
 * field is empty and unfocused it sits centered at font size 16, otherwise it shrinks to 12 and
 * its height animates between 30 and 14. Focus changes hide or show the error label, and the
 * border takes ErrorBorderColor only while an error is visible. Text moves in both directions, and
 * _ignoreTextChange keeps the phone path from writing a value back into the entry it came from.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Extensions.Forms;
using Xamarin.Forms;

namespace Galralio.Views.Controls {
    
    public partial class EntryControl : LightGrid {

        /// <summary>
        /// Name under which the placeholder height animation is registered with Animate in
        /// ShowPlaceholder.
        /// </summary>
        private const string PlaceholderLabelAnimationName = nameof(PlaceholderLabelAnimationName);
        /// <summary>
        /// Placeholder label height while it sits centered in an empty, unfocused field; the
        /// constructor starts the label at this height.
        /// </summary>
        private const double PlaceholderLabelEmptyStateHeight = 30d;
        /// <summary>
        /// Placeholder label height once it has moved to the top because the field has text or
        /// focus.
        /// </summary>
        private const double PlaceholderLabelNotEmptyStateHeight = 14d;

        /// <summary>
        /// Each Create call takes the property name, a selector for the instance handler that
        /// receives old and new values, and the default value; the default type here is Text.
        /// </summary>
        public static readonly BindableProperty EntryTypeProperty = BindableObjectExtensions.Create<EntryControlType, EntryControl>(nameof(EntryType), c => c.OnEntryTypePropertyChanged, EntryControlType.Text);
        /// <summary>
        /// Two-way, so text typed into whichever inner entry is active flows back to the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableObjectExtensions.Create<string, EntryControl>(nameof(Text), c => c.OnTextPropertyChanged, string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableObjectExtensions.Create<string, EntryControl>(nameof(Placeholder), c => c.OnPlaceholderPropertyChanged, string.Empty);
        public static readonly BindableProperty HeaderProperty = BindableObjectExtensions.Create<string, EntryControl>(nameof(Header), c => c.OnHeaderPropertyChanged, string.Empty);
        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(EntryControl));
        public static readonly BindableProperty ReturnCommandParameterProperty = BindableProperty.Create(nameof(ReturnCommandParameter), typeof(object), typeof(EntryControl));
        public static readonly BindableProperty ShowHeaderLabelProperty = BindableObjectExtensions.Create<bool, EntryControl>(nameof(ShowHeaderLabel), c => c.OnShowHeladerLabelPropertyChanged, false);
        public static readonly BindableProperty ShowInternalLabelProperty = BindableObjectExtensions.Create<bool, EntryControl>(nameof(ShowInternalLabel), c => c.OnShowInternalLabelPropertyChanged, false);
        public static readonly BindableProperty InputFieldBackgroundColorProperty = BindableObjectExtensions.Create<Color, EntryControl>(nameof(InputFieldBackgroundColor), c => c.OnInputFieldBackgroundColorPropertyChanged, Color.Transparent);
        public static readonly BindableProperty CapitalizeInputProperty = BindableObjectExtensions.Create<bool, EntryControl>(nameof(CapitalizeInput), c => c.OnCapitalizeInputPropertyChanged, false);
        public static readonly BindableProperty KeyboardProperty = BindableObjectExtensions.Create<Keyboard, EntryControl>(nameof(CapitalizeInput), c => c.OnKeyboardPropertyChanged, default(Keyboard));
        public static readonly BindableProperty IsReadOnlyProperty = BindableObjectExtensions.Create<bool, EntryControl>(nameof(IsReadOnly), c => c.OnIsReadOnlyPropertyChanged, false);
        /// <summary>
        /// Passed on only to TextInputEntry, never to the phone entry.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableObjectExtensions.Create<int, EntryControl>(nameof(MaxLength), c => c.OnMaxLengthPropertyChanged, -1);
        public static readonly BindableProperty IsClearVisibleProperty = BindableObjectExtensions.Create<bool, EntryControl>(nameof(IsClearVisible), c => c.OnIsClearVisibleChanged, false);

        public static readonly BindableProperty BorderColorProperty = BindableObjectExtensions.Create<Color, EntryControl>(nameof(BorderColor), c => c.OnBorderColorPropertyChanged, CoreColors.BorderColor);
        public static readonly BindableProperty ErrorBorderColorProperty = BindableObjectExtensions.Create<Color, EntryControl>(nameof(ErrorBorderColor), c => c.OnErrorBorderColorPropertyChanged, CoreColors.AccentColor);
        /// <summary>
        /// Two-way; setting it updates ErrorLabel and recomputes the border color.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty = BindableObjectExtensions.Create<string, EntryControl>(nameof(ErrorText), c => c.OnErrorTextPropertyChanged, string.Empty, BindingMode.TwoWay);
        
        /// <summary>
        /// Set only around the Text assignment in PhoneInput_TextChanged, so that
        /// OnTextPropertyChanged does not rewrite PhoneInputEntry with the value the user just
        /// typed into it.
        /// </summary>
        private bool _ignoreTextChange;

        public EntryControlType EntryType {
            get => (EntryControlType)GetValue(EntryTypeProperty);
            set => SetValue(EntryTypeProperty, value);
        }

        public string Text {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string Header {
            get => (string)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public ICommand ReturnCommand {
            get => (ICommand)GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        public object ReturnCommandParameter {
            get => GetValue(ReturnCommandParameterProperty);
            set => SetValue(ReturnCommandParameterProperty, value);
        }
        
        public bool ShowHeaderLabel {
            get => (bool)GetValue(ShowHeaderLabelProperty);
            set => SetValue(ShowHeaderLabelProperty, value);
        }

        public bool ShowInternalLabel {
            get => (bool)GetValue(ShowInternalLabelProperty);
            set => SetValue(ShowInternalLabelProperty, value);
        }

        public Color InputFieldBackgroundColor {
            get => (Color)GetValue(InputFieldBackgroundColorProperty);
            set => SetValue(InputFieldBackgroundColorProperty, value);
        }

        public bool CapitalizeInput {
            get => (bool)GetValue(CapitalizeInputProperty);
            set => SetValue(CapitalizeInputProperty, value);
        }
        
        /// <summary>
        /// Lets XAML set the keyboard from a string name.
        /// </summary>
        [TypeConverter(typeof(KeyboardTypeConverter))]
        public Keyboard Keyboard {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        /// <summary>
        /// Raised when either inner entry completes, before ReturnCommand runs.
        /// </summary>
        public event EventHandler Completed;

        public bool IsReadOnly {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public int MaxLength {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        public bool IsClearVisible {
            get => (bool)GetValue(IsClearVisibleProperty);
            set => SetValue(IsClearVisibleProperty, value);
        }

        public Color BorderColor {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color ErrorBorderColor {
            get => (Color)GetValue(ErrorBorderColorProperty);
            set => SetValue(ErrorBorderColorProperty, value);
        }
        
        public string ErrorText {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        /// <summary>
        /// Both entries share the Completed and focus handlers; each TextChanged handler checks
        /// EntryType, so only the visible entry writes to Text.
        /// </summary>
        public EntryControl() {
            InitializeComponent();
            // Matches the centered state that ShowPlaceholder assumes for an empty, unfocused
            // field.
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

        /// <summary>
        /// Hides the error label at once; the Focused event also reaches
        /// ChangeErrorLabelVisibility.
        /// </summary>
        public void FocusEntry() {
            if (EntryType == EntryControlType.PhoneNumber) {
                PhoneInputEntry.Focus();
            }
            else {
                TextInputEntry.Focus();
            }

            ErrorLabel.IsVisible = false;
        }

        /// <summary>
        /// Shows the error label without checking ErrorText; the label itself just shows whatever
        /// ErrorText holds.
        /// </summary>
        public void UnfocusEntry() {
            if (EntryType == EntryControlType.PhoneNumber) {
                PhoneInputEntry.Unfocus();
            }
            else {
                TextInputEntry.Unfocus();
            }

            ErrorLabel.IsVisible = true;
        }

        /// <summary>
        /// Passes AutomationId down with a suffix, so "login" becomes "login_phone" and
        /// "login_text" and UI tests can reach either entry.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null) {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(AutomationId)) {
                PhoneInputEntry.AutomationId = AutomationId + "_phone";
                TextInputEntry.AutomationId = AutomationId + "_text";
            }
        }

        /// <summary>
        /// Both Focused and Unfocused land here; the helpers read IsFocused on each entry rather
        /// than which event fired.
        /// </summary>
        private void InputFocusChanged(object sender, EventArgs e) {
            ShowPlaceholder();
            ChangeErrorLabelVisibility();
        }

        /// <summary>
        /// The command runs only when it is set and CanExecute returns true for
        /// ReturnCommandParameter; Completed is raised in every case.
        /// </summary>
        private void TextInputEntry_Completed(object sender, EventArgs e) {
            Completed?.Invoke(this, e);
            
            if (ReturnCommand == null || !ReturnCommand.CanExecute(ReturnCommandParameter)) {
                return;
            }
            
            ReturnCommand.Execute(ReturnCommandParameter);
        }

        /// <summary>
        /// Typing "abc" with CapitalizeInput on sets Text to "ABC"; OnTextPropertyChanged writes
        /// "ABC" back into the entry, and the resulting second TextChanged assigns an equal value,
        /// which the bindable property ignores, so the cycle stops.
        /// </summary>
        private void TextInput_TextChanged(object sender, TextChangedEventArgs e) {
            if (EntryType != EntryControlType.PhoneNumber) {
                var newValue = e.NewTextValue;

                if (CapitalizeInput) {
                    newValue = newValue?.ToUpper();
                }

                Text = newValue;
            }
        }

        /// <summary>
        /// The raw entry text goes into Text under _ignoreTextChange, so the normalizing branch in
        /// OnTextPropertyChanged does not rewrite the entry while the user types.
        /// </summary>
        private void PhoneInput_TextChanged(object sender, TextChangedEventArgs e) {
            if (EntryType == EntryControlType.PhoneNumber) {
                var newValue = e.NewTextValue;

                if (Text != newValue) {
                    _ignoreTextChange = true;
                    Text = newValue;
                    _ignoreTextChange = false;
                }

                ShowPhoneMaskStart();
                ShowClearIcon();
            }
        }
        
        /// <summary>
        /// The mask prefix is hidden only while a placeholder exists and Text is empty, so it does
        /// not overlap the placeholder.
        /// </summary>
        private void ShowPhoneMaskStart() {
            PhoneMaskStart.IsVisible = string.IsNullOrEmpty(Placeholder) || !string.IsNullOrEmpty(Text);
        }

        /// <summary>
        /// Resets the keyboard before applying CapitalizeWord, so turning the flag off restores the
        /// default; the Keyboard property writes the same entry, and whichever changes last wins.
        /// </summary>
        private void OnCapitalizeInputPropertyChanged(bool oldValue, bool newValue) {
            TextInputEntry.Keyboard = default(Keyboard);
            if (newValue) {
                TextInputEntry.Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeWord);
            }
        }

        private void OnIsReadOnlyPropertyChanged(bool oldValue, bool newValue) {
            PhoneInputEntry.IsReadOnly = newValue;
            TextInputEntry.IsReadOnly = newValue;
        }

        /// <summary>
        /// Hides every mode-specific view first, then shows those for the new mode; a value other
        /// than Text, Password or PhoneNumber throws NotSupportedException.
        /// </summary>
        private void OnEntryTypePropertyChanged(EntryControlType oldValue, EntryControlType newValue) {
            PhoneMaskStart.IsVisible = false;
            PhoneInputEntry.IsVisible = false;
            TextInput.IsVisible = false;
            ShowPasswordIcon.IsVisible = false;

            if (newValue == EntryControlType.Text || newValue == EntryControlType.Password) {
                TextInput.IsVisible = true;
                if (newValue == EntryControlType.Password) {
                    TextInputEntry.IsPassword = true;
                    ShowPasswordIcon.IsVisible = true;
                }
            }
            else if (newValue == EntryControlType.PhoneNumber) {
                PhoneInputEntry.IsVisible = true;
                ShowPhoneMaskStart();
            }
            else {
                throw new NotSupportedException($"Not supported entry type: {newValue}");
            }
        }
        
        /// <summary>
        /// Placeholder and clear-icon state are refreshed even when the change came from the phone
        /// entry and the write-back is skipped.
        /// </summary>
        private void OnTextPropertyChanged(string oldValue, string newValue) {
            ShowPlaceholder();
            ShowClearIcon();
            
            if (_ignoreTextChange) {
                return;
            }

            // Both values go through the same PhoneUtils helper before comparing, so the entry is
            // rewritten only when the processed forms differ or the new one is null or empty.
            if (EntryType == EntryControlType.PhoneNumber) {
                var newText = PhoneUtils.GetClearNumberWithoutCountryCode(newValue);
                var currentText = PhoneUtils.GetClearNumberWithoutCountryCode(PhoneInputEntry.Text);

                if (string.IsNullOrEmpty(newText) || newText != currentText) {
                    PhoneInputEntry.Text = newText;
                }
            }
            else {
                TextInputEntry.Text = newValue;
            }

            // When no explicit Header is set, the header label shows the placeholder text (see
            // OnPlaceholderPropertyChanged) and is visible only while there is text.
            if (ShowHeaderLabel && string.IsNullOrEmpty(Header)) {
                HeaderLabel.IsVisible = !string.IsNullOrEmpty(newValue);
            }
        }
        
        /// <summary>
        /// The placeholder doubles as the header text until a Header is set.
        /// </summary>
        private void OnPlaceholderPropertyChanged(string oldValue, string newValue) {
            InternalPlaceHolderLabel.Text = newValue;
            
            if (string.IsNullOrEmpty(Header)) {
                HeaderLabel.Text = newValue;
            }
            
            ShowPlaceholder();
            ShowPhoneMaskStart();
        }

        /// <summary>
        /// Compares the desired placeholder position with the current one, read from the font size
        /// before it is overwritten. For example, focusing an empty field gives should=false and
        /// was=true, so the font drops to 12, the top margins become 20 and the height animates
        /// from 30 to 14.
        /// </summary>
        private void ShowPlaceholder() {
            var hasInternalLabel = ShowInternalLabel;
            var shouldBePlaceholderInTheCenter = string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(Placeholder) && !PhoneInputEntry.IsFocused && !TextInputEntry.IsFocused;
            var isPlaceholderInTheCenter = IsPlaceholderInTheCenter();
            
            InternalPlaceHolderLabel.FontSize = shouldBePlaceholderInTheCenter ? 16 : 12;
            InternalPlaceHolderLabel.IsVisible = shouldBePlaceholderInTheCenter;

            // Without an internal label, the placeholder shows only while centered and never
            // animates.
            if (!hasInternalLabel) {
                return;
            }
            
            if (!shouldBePlaceholderInTheCenter && hasInternalLabel) {
                InternalPlaceHolderLabel.IsVisible = true;
            }
            
            // No change of position, so the margins stay and a running animation is left alone.
            if (shouldBePlaceholderInTheCenter == isPlaceholderInTheCenter) {
                return;
            }
            
            InternalPlaceHolderLabel.CancelAnimations();
            var start = PlaceholderLabelEmptyStateHeight;
            var end = PlaceholderLabelNotEmptyStateHeight;

            // The two flags differ at this point, so this branch is the move back to center,
            // running 14 to 30.
            if (shouldBePlaceholderInTheCenter && !isPlaceholderInTheCenter) {
                start = PlaceholderLabelNotEmptyStateHeight;
                end = PlaceholderLabelEmptyStateHeight;
            }
            
            var topMargin = shouldBePlaceholderInTheCenter ? 8 : 20;
            TextInputEntry.Margin = new Thickness(8, topMargin, 8, 8);
            PhoneMaskStart.Margin = new Thickness(8, topMargin, 0, 8);
            // The phone entry gets a left inset only when the placeholder is centered and no mask
            // prefix is beside it.
            PhoneInputEntry.Margin = new Thickness(shouldBePlaceholderInTheCenter && !PhoneMaskStart.IsVisible ? 8 : 0, topMargin, 0, 8);
            InternalPlaceHolderLabel.VerticalOptions = shouldBePlaceholderInTheCenter ? LayoutOptions.Center : LayoutOptions.Start;
            InternalPlaceHolderLabel.TextColor = shouldBePlaceholderInTheCenter ? CoreColors.TextSecondary : CoreColors.AuctionTextColor2;
            
            // The height animation lasts 250 ms.
            InternalPlaceHolderLabel.Animate(PlaceholderLabelAnimationName, height => { InternalPlaceHolderLabel.HeightRequest = height; }, start, end, length: 250);
        }

        /// <summary>
        /// The font size serves as the position flag: ShowPlaceholder sets 16 for centered and 12
        /// for floated.
        /// </summary>
        private bool IsPlaceholderInTheCenter() {
            return InternalPlaceHolderLabel.FontSize == 16;
        }

        /// <summary>
        /// Flips password masking and swaps the icon glyph to match the new state.
        /// </summary>
        private void ShowPasswordIconTapped(object sender, EventArgs e) {
            var hide = !TextInputEntry.IsPassword;
            TextInputEntry.IsPassword = hide;
            ShowPasswordIcon.Text = hide ? "\ue852" : "\ue851";
        }

        /// <summary>
        /// Clearing Text goes through OnTextPropertyChanged, which empties the active entry and
        /// hides the clear icon.
        /// </summary>
        private void CancelIconTapped(object sender, EventArgs e) {
            Text = string.Empty;
        }

        private void OnShowHeladerLabelPropertyChanged(bool oldValue, bool newValue) {
            HeaderLabel.IsVisible = newValue;
        }

        /// <summary>
        /// ShowPlaceholder can change this visibility again on the next text or focus change.
        /// </summary>
        private void OnShowInternalLabelPropertyChanged(bool oldValue, bool newValue) {
            InternalPlaceHolderLabel.IsVisible = newValue;
        }

        private void OnInputFieldBackgroundColorPropertyChanged(Color oldValue, Color newValue) {
            InputFrame.BackgroundColor = newValue;
        }
        
        private void OnKeyboardPropertyChanged(Keyboard oldValue, Keyboard newValue) {
            PhoneInputEntry.Keyboard = newValue;
            TextInputEntry.Keyboard = newValue;
        }

        /// <summary>
        /// Setting a Header shows the header label whatever ShowHeaderLabel holds.
        /// </summary>
        private void OnHeaderPropertyChanged(string oldValue, string newValue) {
            HeaderLabel.Text = newValue;
            HeaderLabel.IsVisible = true;
        }

        private void OnMaxLengthPropertyChanged(int oldValue, int newValue) {
            TextInputEntry.MaxLength = newValue;
        }

        private void OnIsClearVisibleChanged(bool oldValue, bool newValue) {
            ShowClearIcon();
        }

        /// <summary>
        /// While the clear icon is visible, the entries get a 35-unit right margin and the password
        /// icon 40 units of right padding, so neither sits under the icon.
        /// </summary>
        private void ShowClearIcon() {
            var visible = IsClearVisible && !string.IsNullOrEmpty(Text);
            ClearIcon.IsVisible = visible;
            
            ShowPasswordIcon.Padding = visible ? new Thickness(8, 0, 40, 0) : new Thickness(8, 0, 8, 0);
            TextInput.Margin = PhoneInput.Margin = visible
                ? new Thickness(0, 0, 35, 0)
                : new Thickness(0);
        }

        /// <summary>
        /// The error color applies only while the error label is visible and ErrorText is
        /// non-empty; for example, an unfocused field with ErrorText "Required" gets
        /// ErrorBorderColor, and focusing it restores newValue.
        /// </summary>
        private void SetBorderColor(Color newValue) {
            InputFrame.BorderColor = !ErrorLabel.IsVisible || string.IsNullOrEmpty(ErrorText) ? newValue : ErrorBorderColor;
        }

        private void OnBorderColorPropertyChanged(Color oldValue, Color newValue) {
            SetBorderColor(newValue);
        }

        /// <summary>
        /// Passes the current BorderColor because SetBorderColor reads ErrorBorderColor itself.
        /// </summary>
        private void OnErrorBorderColorPropertyChanged(Color oldValue, Color newValue) {
            SetBorderColor(BorderColor);
        }

        private void OnErrorTextPropertyChanged(string oldValue, string newValue) {
            ErrorLabel.Text = newValue;
            SetBorderColor(BorderColor);
        }

        /// <summary>
        /// The error label is hidden while either entry has focus, and the border is recomputed to
        /// match.
        /// </summary>
        private void ChangeErrorLabelVisibility() {
            ErrorLabel.IsVisible = !PhoneInputEntry.IsFocused && !TextInputEntry.IsFocused;
            SetBorderColor(BorderColor);
        }
    }
}
