/*
 * A two-field range input in Xamarin.Forms: a "from" and a "to" entry, each with a floating
 * placeholder label, a clear button, an error border and an error label. Typing flows from each
 * entry's TextChanged into the two-way FromValue/ToValue properties, and bound values flow back
 * through their change callbacks into the entries and placeholder animation. When TapCommand is
 * set, the entries stop taking touches and a tap on either row runs the command instead of
 * focusing. AfterEditingCommand runs after a clear button is pressed, or once focus has stayed off
 * the entries for 500 ms.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Effects;
using Galralio.Extensions.Forms;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    public partial class FromToControl : LightGrid
    {
        /// <summary>
        /// Used both as the Keyboard property's default and by the constructor, which applies it to
        /// both entries directly so they match that default from the start.
        /// </summary>
        private static readonly Keyboard DefaultKeyboard = Keyboard.Numeric;

        public static readonly BindableProperty TitleProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(Title),
            v => v.OnTitlePropertyChanged
        );

        public static readonly BindableProperty DescriptionProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(Description),
            v => v.OnDescriptionPropertyChanged
        );

        public static readonly BindableProperty FromProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(From),
            v => v.OnFromPropertyChanged
        );

        public static readonly BindableProperty ToProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(To),
            v => v.OnToPropertyChanged
        );

        /// <summary>
        /// Two-way so text typed into FromEntry reaches the bound source through
        /// FromEntryOnTextChanged.
        /// </summary>
        public static readonly BindableProperty FromValueProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(FromValue),
            v => v.OnFromValuePropertyChanged,
            defaultBindingMode: BindingMode.TwoWay
        );

        public static readonly BindableProperty ToValueProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(ToValue),
            v => v.OnToValuePropertyChanged,
            defaultBindingMode: BindingMode.TwoWay
        );

        public static readonly BindableProperty KeyboardProperty = BindableObjectExtensions.Create<Keyboard, FromToControl>
        (
            nameof(Keyboard),
            v => v.OnKeyboardPropertyChanged,
            DefaultKeyboard
        );

        public static readonly BindableProperty TapCommandProperty = BindableObjectExtensions.Create<ICommand, FromToControl>
        (
            nameof(TapCommand),
            v => v.OnTapCommandPropertyChanged
        );

        public static readonly BindableProperty AfterEditingCommandProperty = BindableObjectExtensions.Create<ICommand, FromToControl>
        (
            nameof(AfterEditingCommand)
        );

        public static readonly BindableProperty MaxLengthProperty = BindableObjectExtensions.Create<int, FromToControl>
        (
            nameof(MaxLength),
            v => v.OnMaxLengthPropertyChanged
        );

        public static readonly BindableProperty FromErrorProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(FromError),
            v => v.OnFromErrorPropertyChanged,
            defaultBindingMode:BindingMode.OneWay
        );

        public static readonly BindableProperty ToErrorProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(ToError),
            v => v.OnToErrorPropertyChanged,
            defaultBindingMode:BindingMode.OneWay
        );

        public static readonly BindableProperty CommonErrorProperty = BindableObjectExtensions.Create<string, FromToControl>
        (
            nameof(CommonError),
            v => v.OnCommonErrorPropertyChanged,
            defaultBindingMode:BindingMode.OneWay
        );

        /// <summary>
        /// Shared animation name, so UpdatePlaceholderLabel can find and cancel a running
        /// placeholder animation on either label.
        /// </summary>
        private const string TitleLabelAnimationName = nameof(TitleLabelAnimationName);
        /// <summary>
        /// Placeholder label height while its entry is empty; it shrinks to the height below once
        /// text is present.
        /// </summary>
        private const double TitleLabelEmptyStateHeight = 30;
        private const double TitleLabelNotEmptyStateHeight = 10;

        /// <summary>
        /// One flag for both entries, read after the unfocus delay to tell whether focus has landed
        /// on an entry again.
        /// </summary>
        private bool _isEntryFocused;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public string From
        {
            get => (string)GetValue(FromProperty);
            set => SetValue(FromProperty, value);
        }

        public string To
        {
            get => (string)GetValue(ToProperty);
            set => SetValue(ToProperty, value);
        }

        public string FromValue
        {
            get => (string)GetValue(FromValueProperty);
            set => SetValue(FromValueProperty, value);
        }

        public string ToValue
        {
            get => (string)GetValue(ToValueProperty);
            set => SetValue(ToValueProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public ICommand AfterEditingCommand
        {
            get => (ICommand)GetValue(AfterEditingCommandProperty);
            set => SetValue(AfterEditingCommandProperty, value);
        }

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        public string FromError
        {
            get => (string)GetValue(FromErrorProperty);
            set => SetValue(FromErrorProperty, value);
        }

        public string ToError
        {
            get => (string)GetValue(ToErrorProperty);
            set => SetValue(ToErrorProperty, value);
        }

        public string CommonError
        {
            get => (string)GetValue(CommonErrorProperty);
            set => SetValue(CommonErrorProperty, value);
        }

        /// <summary>
        /// The handlers are attached after InitializeComponent because the entries exist only once
        /// the XAML is loaded. Both placeholders start in the empty state.
        /// </summary>
        public FromToControl()
        {
            InitializeComponent();

            FromEntry.TextChanged += FromEntryOnTextChanged;
            ToEntry.TextChanged += ToEntryOnTextChanged;
            
            SetKeyboard(DefaultKeyboard);
            UpdatePlaceholderLabel(FromLabel, isEmpty: true);
            UpdatePlaceholderLabel(ToLabel, isEmpty: true);
        }

        /// <summary>
        /// Copies typed text into ToValue, whose callback writes the same text back to the entry;
        /// the equal value stops the loop there. The clear button shows only for non-empty text.
        /// </summary>
        private void ToEntryOnTextChanged(object sender, TextChangedEventArgs e)
        {
            ToValue = e.NewTextValue;

            ToClearImageButton.IsVisible = e.NewTextValue.IsNotNullOrEmpty();

            SetEntryMargin(ToEntry, e.NewTextValue);
        }

        /// <summary>
        /// Same flow as the "to" handler: FromValue, clear button visibility, then the margin.
        /// </summary>
        private void FromEntryOnTextChanged(object sender, TextChangedEventArgs e)
        {
            FromValue = e.NewTextValue;

            FromClearImageButton.IsVisible = e.NewTextValue.IsNotNullOrEmpty();

            SetEntryMargin(FromEntry, e.NewTextValue);
        }

        /// <summary>
        /// A top margin of 8 pushes the entry below the shrunk placeholder label. Whitespace-only
        /// text such as "  " still gives margin 0, though the clear button shows for it. Only Top
        /// is compared because it is the only side that differs, so an unchanged margin is not set
        /// again.
        /// </summary>
        private void SetEntryMargin(Entry entry, string text)
        {
            var newMargin = string.IsNullOrWhiteSpace(text) ? new Thickness(0) : new Thickness(left:0, top:8, right:0, bottom:0);

            if (entry.Margin.Top != newMargin.Top)
            {
                entry.Margin = newMargin;
            }
        }

        private void OnTitlePropertyChanged(string oldvalue, string newvalue)
        {
            TitleLabel.Text = newvalue;
        }

        /// <summary>
        /// The description label is hidden for null or empty text so it takes no space.
        /// </summary>
        private void OnDescriptionPropertyChanged(string oldvalue, string newvalue)
        {
            DescriptionLabel.Text = newvalue;
            DescriptionLabel.IsVisible = !string.IsNullOrEmpty(newvalue);
        }

        private void OnFromPropertyChanged(string oldvalue, string newvalue)
        {
            FromLabel.Text = newvalue;
        }

        private void OnToPropertyChanged(string oldvalue, string newvalue)
        {
            ToLabel.Text = newvalue;
        }

        /// <summary>
        /// Runs for both typed and bound changes. A value set from the source fills the entry, and
        /// the placeholder animates to match the new emptiness.
        /// </summary>
        private void OnFromValuePropertyChanged(string oldvalue, string newvalue)
        {
            FromEntry.Text = newvalue;
            UpdatePlaceholderLabel(FromLabel, newvalue.IsNullOrEmpty());
        }

        private void OnToValuePropertyChanged(string oldvalue, string newvalue)
        {
            ToEntry.Text = newvalue;
            UpdatePlaceholderLabel(ToLabel, newvalue.IsNullOrEmpty());
        }

        private void OnKeyboardPropertyChanged(Keyboard oldvalue, Keyboard newvalue)
        {
            SetKeyboard(newvalue);
        }

        /// <summary>
        /// Both entries always share one limit.
        /// </summary>
        private void OnMaxLengthPropertyChanged(int oldvalue, int newvalue)
        {
            FromEntry.MaxLength = newvalue;
            ToEntry.MaxLength = newvalue;
        }

        private void SetKeyboard(Keyboard value)
        {
            FromEntry.Keyboard = ToEntry.Keyboard = value;
        }

        /// <summary>
        /// Tap handlers for the two rows; both go through CheckExecuteTapCommand with their own
        /// entry.
        /// </summary>
        private void FromStackLayoutTapped(object sender, EventArgs e)
        {
            CheckExecuteTapCommand(FromEntry);
        }

        private void ToStackLayoutTapped(object sender, EventArgs e)
        {
            CheckExecuteTapCommand(ToEntry);
        }

        /// <summary>
        /// If TapCommand exists and can run, it replaces focusing. Otherwise, such as when
        /// TapCommand is null or CanExecute returns false, the tapped row's entry is focused.
        /// </summary>
        private void CheckExecuteTapCommand(Entry entry)
        {
            if (TryExecuteCommand(TapCommand))
            {
                return;
            }

            entry.Focus();
        }

        private void OnEntryFocused(object sender, FocusEventArgs e)
        {
            _isEntryFocused = true;
        }

        /// <summary>
        /// Clearing the flag and waiting 500 ms lets a focus move between entries pass quietly. For
        /// example, leaving FromEntry for ToEntry sets the flag false, then true, so the delayed
        /// check sees true and skips the command. The command runs only if no focus event arrives
        /// within the delay.
        /// </summary>
        private void OnEntryUnfocused(object sender, FocusEventArgs e)
        {
            _isEntryFocused = false;

            Device.BeginInvokeOnMainThread(async () =>
            {
                await Task.Delay(500);

                if (_isEntryFocused)
                {
                    return;
                }

                TryExecuteCommand(AfterEditingCommand);
            });
        }

        /// <summary>
        /// With a tap command the entries ignore input, so taps reach the row handlers and run the
        /// command instead of opening the keyboard. Removing the command makes them editable again.
        /// </summary>
        private void OnTapCommandPropertyChanged(ICommand oldValue, ICommand newValue)
        {
            FromEntry.InputTransparent = ToEntry.InputTransparent = newValue != null;
        }

        /// <summary>
        /// Returns true only when the command was present, CanExecute allowed it, and it was
        /// executed. CheckExecuteTapCommand uses that result to decide whether to fall back to
        /// focusing.
        /// </summary>
        private static bool TryExecuteCommand(ICommand command, object commandParameter = null)
        {
            if (command == null || !command.CanExecute(commandParameter))
            {
                return false;
            }

            command.Execute(null);
            return true;
        }

        /// <summary>
        /// A running placeholder animation is cancelled first so two animations don't drive
        /// HeightRequest at once.
        /// </summary>
        private static void UpdatePlaceholderLabel(AutoSizeLabel label, bool isEmpty)
        {
            if (label.AnimationIsRunning(TitleLabelAnimationName))
            {
                label.CancelAnimations();
            }

            // Skips work when the rendered height already matches the target state. Before first
            // layout the height matches neither value, so the constructor's calls animate.
            if (label.Height == TitleLabelNotEmptyStateHeight && isEmpty == false ||
                label.Height == TitleLabelEmptyStateHeight && isEmpty)
            {
                return;
            }

            // Start and end are the fixed state heights, not the current height. For example,
            // typing into an empty field animates 30 to 10; clearing it animates 10 to 30. An
            // interrupted animation therefore restarts from the full start value.
            var start = isEmpty ? TitleLabelNotEmptyStateHeight : TitleLabelEmptyStateHeight;
            var end = isEmpty ? TitleLabelEmptyStateHeight : TitleLabelNotEmptyStateHeight;

            //Если empty - то всегда одна строка
            label.MaxLines = isEmpty ? 1 : 2;

            label.Animate
            (
                name: TitleLabelAnimationName,
                callback: height => { label.HeightRequest = height; },
                start: start,
                end: end,
                length: 100
            );
        }

        /// <summary>
        /// Setting Text to null raises TextChanged, which clears FromValue, hides the button and
        /// resets the margin. AfterEditingCommand then runs at once, without the unfocus delay.
        /// </summary>
        private void FromClearImageButton_OnClicked(object sender, EventArgs e)
        {
            FromEntry.Text = null;

            TryExecuteCommand(AfterEditingCommand);
        }

        /// <summary>
        /// Same as the "from" clear button, applied to ToEntry and ToValue.
        /// </summary>
        private void ToClearImageButton_OnClicked(object sender, EventArgs e)
        {
            ToEntry.Text = null;

            TryExecuteCommand(AfterEditingCommand);
        }

        /// <summary>
        /// Width and radius are set on every change, while only the border colour depends on the
        /// error: the danger colour for non-empty text, transparent otherwise. A null or empty
        /// value also clears the error label.
        /// </summary>
        private void OnFromErrorPropertyChanged(string oldvalue, string newvalue)
        {
            var hasErrors = newvalue.IsNotNullOrEmpty();

            FromBackgroundBoxView.SetBorderWidth(1);
            FromBackgroundBoxView.SetBorderRadius(6);
            FromBackgroundBoxView.SetBorderColor(hasErrors ? CoreColors.BorderDanger : Color.Transparent);
            FromErrorLabel.Text = newvalue;
        }

        /// <summary>
        /// Same border and label handling as the "from" error, applied to the "to" field.
        /// </summary>
        private void OnToErrorPropertyChanged(string oldvalue, string newvalue)
        {
            var hasErrors = newvalue.IsNotNullOrEmpty();

            ToBackgroundBoxView.SetBorderWidth(1);
            ToBackgroundBoxView.SetBorderRadius(6);
            ToBackgroundBoxView.SetBorderColor(hasErrors ? CoreColors.BorderDanger : Color.Transparent);
            ToErrorLabel.Text = newvalue;
        }

        /// <summary>
        /// The common error only sets its label text and changes neither field's border.
        /// </summary>
        private void OnCommonErrorPropertyChanged(string oldvalue, string newvalue)
        {
            CommonErrorLabel.Text = newvalue;
        }
    }
}
