/*
 * A single-line Android text field built from an HEntryEditText stacked over a TextView that
 * serves as the placeholder, both laid out over the same area. Text set from code and text typed
 * by the user both pass through an optional ITextFormatter. The formatter returns the text to
 * show, optional remaining text drawn after the typed characters in the placeholder view, a
 * keyboard that overrides Keyboard, and a cursor position. Without a formatter the text is only
 * cut to MaxLength. _oldText holds the last applied text, which lets OnTextChanged ignore the echo
 * of this view's own SetText calls and lets TextChanged fire only on real changes. Keyboard and
 * password settings are merged in UpdateKeyboard into the key listener's input type and the
 * transformation method.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Galralio.Core.Common.Formatters.Base;
using Galralio.Core.Common.Inputs.Keyboard;
using Galralio.Core.Common.Utils;
using Galralio.Droid.Extensions;
using Galralio.Droid.Extensions.Inputs;
using Galralio.Views.Controls.UiKit.Inputs;
using Galralio.Views.Controls.UiKit.Inputs.Fields;
using Xamarin.Forms;
using AView = Android.Views.View;
using AButton = Android.Widget.Button;
using AColor = Android.Graphics.Color;
using ATextView = Android.Widget.TextView;
using Font = Xamarin.Forms.Font;
using InputTypes = Android.Text.InputTypes;

namespace Galralio.Droid.Views.Controls.HEntry
{
    public class HEntryView : ViewGroup, ATextView.IOnEditorActionListener, AView.IOnFocusChangeListener, AView.IOnLongClickListener
    {
        #region Properties fields
        private AColor _textColor = AColor.Black;
        private AColor _placeholderColor = AColor.LightGray;
        private AColor _remainingTextColor = AColor.LightGray;
        private HEntryFieldRemainingTextColorUsage _remainingTextColorUsage = HEntryFieldRemainingTextColorUsage.OnlyText;
        private HKeyboard _keyboard = HKeyboard.Default;
        /// <summary>
        /// Any negative value means there is no limit, and FitMaxLength then returns the text
        /// unchanged.
        /// </summary>
        private int _maxLength = -1;
        #endregion

        public event EventHandler TextChanged;
        public event EventHandler Completed;
        public event EventHandler<bool> FocusChanged;
        /// <summary>
        /// The subscription is forwarded, so handlers are stored on the inner edit text rather than
        /// on this view.
        /// </summary>
        public event EventHandler OnKeyboardBackPressed
        {
            add => _editText.OnKeyboardBackPressed += value;
            remove => _editText.OnKeyboardBackPressed -= value;
        }

        private readonly HEntryEditText _editText;
        private readonly ATextView _placeholderTextView;
        
        /// <summary>
        /// Holds the last text applied through SetText. OnTextChanged uses it to skip callbacks
        /// caused by SetText itself and passes it to the formatter as the text before the edit.
        /// </summary>
        private string _oldText;
        /// <summary>
        /// Holds the text the last formatter result asked to show after the typed text. It is null
        /// when there is no formatter.
        /// </summary>
        private string _remainingText;

        /// <summary>
        /// Holds the keyboard chosen by the formatter. While it is not null it takes priority over
        /// Keyboard in UpdateKeyboard, and the Keyboard setter skips its own update.
        /// </summary>
        private HKeyboard _formatterKeyboard;
        private string _placeholder;
        private ITextFormatter _formatter;
        private HEntryPlaceholderBehaviour _placeholderBehaviour;
        private bool _isPassword;
        private char? _passwordChar = null;
        private ReturnType _returnType = ReturnType.Default;
        private Thickness _padding;
        
        public HEntryView(Context context) : base(context)
        {
            _editText = new HEntryEditText(context);
            _editText.Gravity = GravityFlags.CenterVertical;
            _editText.SetSingleLine();
            _editText.SetPadding(0, 0 ,0, 0);
            _editText.SetBackgroundColor(AColor.Transparent);
            _editText.TextChanged += OnTextChanged;
            // Apart from this line, ImeOptions is set only by the ReturnType setter, so the
            // default return type has to be applied here.
            _editText.ImeOptions = ReturnTypeToAndroidImeAction(ReturnType);
            // This is the first key listener, built from the default keyboard. UpdateKeyboard
            // replaces it only when the input type changes.
            _editText.KeyListener = new HEntryKeyListener(Keyboard.ToInputType());
            _editText.SetOnEditorActionListener(this);
            _editText.OnFocusChangeListener = this;
            _editText.SetOnLongClickListener(this);
            _editText.LongClickable = true;
            _editText.SetMinWidth(2.DpToPx());

            // Starting from the edit text's initial text means the first OnTextChanged has a real
            // value to compare with.
            _oldText = _editText.Text;
            
            _placeholderTextView = new ATextView(context);
            _placeholderTextView.Gravity = GravityFlags.CenterVertical;
            _placeholderTextView.SetSingleLine();
            _placeholderTextView.SetPadding(0, 0 ,0, 0);

            // Children are drawn in the order they are added, so the edit text sits above the
            // placeholder and receives touches first.
            AddView(_placeholderTextView);
            AddView(_editText);
        }

        public bool OnLongClick(AView v)
        {
            // Returning false leaves the long click unconsumed, so the edit text's own long-click
            // handling still runs once text becomes selectable.
            _editText.SetTextIsSelectable(true);
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _editText.TextChanged -= OnTextChanged;
                _editText.SetOnEditorActionListener(null);
                _editText.OnFocusChangeListener = null;
            }
            
            base.Dispose(disposing);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Both children are measured against the same specs, and the larger width and height
            // win, so a long placeholder is not clipped in a wrap-content field.
            _editText.Measure(widthMeasureSpec, heightMeasureSpec);
            var editTextWidth = _editText.MeasuredWidth;
            var editTextHeight = _editText.MeasuredHeight;
            _placeholderTextView.Measure(widthMeasureSpec, heightMeasureSpec);
            var placeholderTextViewWidth = _placeholderTextView.MeasuredWidth;
            var placeholderTextViewHeight = _placeholderTextView.MeasuredHeight;
            var editTextMaxWidth = Math.Max(
                editTextWidth,
                placeholderTextViewWidth);
            var editTextMaxHeight = Math.Max(
                editTextHeight,
                placeholderTextViewHeight);
            // ResolveSize keeps the desired size under AT_MOST when it fits (desired 120 with at
            // most 300 gives 120) and takes the spec size under EXACTLY (desired 120 with exactly
            // 200 gives 200).
            var width = ResolveSize(editTextMaxWidth, widthMeasureSpec);
            var height = ResolveSize(editTextMaxHeight, heightMeasureSpec);
            this.SetMeasuredDimension(width, height);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // The bounds are passed as r - l and b - t, this view's own size. Both children cover the same
            // area so the placeholder spans line up with the typed characters.
            _placeholderTextView.Layout(0, 0, r - l, b - t);
            _editText.Layout(0, 0, r - l, b - t);
        }

        public override bool Enabled
        {
            get => _editText.Enabled;
            set => _editText.Enabled = value;
        }

        public string Text
        {
            get => _editText.Text;
            // Assigned text goes through the same formatter or MaxLength path as typed text.
            set => SetTextFromSource(value);
        }
        
        public string Placeholder
        {
            get => this._placeholder;
            set
            {
                this._placeholder = value;
                UpdatePlaceholder();
            }
        }

        public ITextFormatter Formatter
        {
            get => this._formatter;
            set
            {
                this._formatter = value;
                _remainingText = null;
                // The current text is reformatted at once, so the new formatter's text, remaining
                // text and keyboard take effect immediately.
                SetTextFromSource(this.Text);
            }
        }
        
        #region UI appearance

        public AColor TextColor
        {
            get => _textColor;
            set
            {
                _textColor = value;
                _editText.SetTextColor(value);
            }
        }

        public AColor PlaceholderColor
        {
            get => _placeholderColor;
            set
            {
                _placeholderColor = value;
                UpdatePlaceholder();
            }
        }

        public AColor RemainingTextColor
        {
            get => _remainingTextColor;
            set
            {
                _remainingTextColor = value;
                UpdatePlaceholder();
            }
        }

        public HEntryFieldRemainingTextColorUsage RemainingTextColorUsage
        {
            get => _remainingTextColorUsage;
            set
            {
                _remainingTextColorUsage = value;
                UpdatePlaceholder();
            }
        }

        public HEntryPlaceholderBehaviour PlaceholderBehaviour
        {
            get => _placeholderBehaviour;
            set
            {
                _placeholderBehaviour = value;
                UpdatePlaceholder();
            }
        }
        
        #endregion

        public HKeyboard Keyboard
        {
            get => _keyboard;
            set
            {
                var keyboardChanged = _keyboard != value;
                _keyboard = value;
                // While the formatter supplies a keyboard, the new value is only stored.
                // SetFormatterKeyboard(null) later triggers UpdateKeyboard, which then picks it
                // up.
                if (keyboardChanged && _formatterKeyboard == null)
                {
                    UpdateKeyboard();
                }
            }
        }

        public bool IsPassword
        {
            get => _isPassword;
            set
            {
                _isPassword = value;
                // The keyboard is updated first so the password input type and masking are in
                // place, and then the text is rerun so the formatter sees the new IsPassword flag.
                UpdateKeyboard();
                SetTextFromSource(Text);
            }
        }

        public char? PasswordChar
        {
            get => _passwordChar;
            set
            {
                _passwordChar = value;
                UpdateTransformationMethod();
            }
        }

        public ReturnType ReturnType
        {
            get => _returnType;
            set
            {
                _returnType = value;
                // OnEditorAction reads ImeOptions back both to recognise the configured action and
                // to decide between moving focus and closing the keyboard.
                _editText.ImeOptions = ReturnTypeToAndroidImeAction(value);
            }
        }

        public int MaxLength
        {
            get => _maxLength;
            set
            {
                _maxLength = value;
                // Reapplying the current text trims it to the new limit straight away. The
                // formatter path does not use MaxLength.
                SetTextFromSource(Text);
            }
        }

        public Thickness Padding
        {
            get => _padding;
            set
            {
                _padding = value;

                // Without a Context the value is only stored, and the children keep their old
                // padding.
                if (Context == null)
                {
                    return;
                }
                
                _editText.SetThicknessAsPadding(value);
                _placeholderTextView.SetThicknessAsPadding(value);
            }
        }
        
        private void SetTextFromSource(string text)
        {
            var oldText = this.Text ?? string.Empty;
            var newText = text ?? string.Empty;

            if (Formatter == null)
            {
                _remainingText = null;
                // Without a formatter the text is only cut to MaxLength, and the placeholder is
                // refreshed for the new text.
                SetText(FitMaxLength(newText));
                SetFormatterKeyboard(null);
                UpdatePlaceholder();
                return;
            }
            
            // The range covers the whole old text and the inserted part is the whole new text, so
            // the formatter treats this as a full replacement.
            var formatterRequest = new TextFormatterRequest(
                oldText, newText, newText,
                new Range(0, oldText.Length), IsPassword);

            var result = Formatter.Format(formatterRequest);
            
            _remainingText = result.RemainingText;
            
            SetText(result.Text);
            SetFormatterKeyboard(result.Keyboard);
            UpdatePlaceholder();
            // The cursor is placed after SetText, because rewriting the text changes the
            // selection.
            UpdatePointerPositionFromResult(result);
        }

        private string FitMaxLength(string text)
        {
            if (MaxLength < 0)
            {
                // Пользователь не определил ограничение
                return text;
            }
            
            const int startIndex = 0;
            var maxLength = text.Length.Min(MaxLength);

            // The range slice copies characters from index 0 up to maxLength, exclusive.
            return text[startIndex..maxLength];
        }

        private void SetText(string text)
        {
            // The comparison is against _oldText and not the edit text. During OnTextChanged the
            // edit text already holds the typed text while _oldText still holds the previous
            // value.
            var textChanged = _oldText != text;
            _oldText = text;
            // Writing the text raises _editText.TextChanged again. OnTextChanged then returns
            // early, because _oldText was already set to this text just above.
            if (_editText.Text != text)
            {
                var textLength = text?.Length ?? 0;
                // The selection is clamped to the new length so SetSelection stays in range. For
                // example, a cursor at 8 with new text of length 5 goes to 5.
                var selectionStart = textLength.Min(_editText.SelectionStart);
                var selectionEnd = textLength.Min(_editText.SelectionEnd);
                _editText.SetText(text, TextView.BufferType.Normal);
                _editText.SetSelection(selectionStart, selectionEnd);
            }
            if (textChanged)
            {
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void UpdatePlaceholder()
        {
            var remainingText = _remainingText;
            var text = Text ?? string.Empty;
            // With OnlyText, remaining text is drawn in the placeholder color while the field is
            // empty and in RemainingTextColor once something is typed. Other usages always use
            // RemainingTextColor.
            var remainingTextColor = RemainingTextColorUsage == HEntryFieldRemainingTextColorUsage.OnlyText && string.IsNullOrEmpty(text)
                ? PlaceholderColor
                : RemainingTextColor;
            
            // First case: an empty field with OnlyShow, a placeholder and remaining text shows the
            // placeholder directly followed by the remaining text, each in its own color.
            if (
                PlaceholderBehaviour == HEntryPlaceholderBehaviour.OnlyShow &&
                string.IsNullOrEmpty(text) &&
                !string.IsNullOrEmpty(Placeholder) &&
                !string.IsNullOrEmpty(remainingText))
            {
                var placeholder = Placeholder + remainingText;
                var placeholderSpanned = new SpannableStringBuilder(placeholder);
                
                // Красим всё как плейсхолдер
                placeholderSpanned.SetSpan(
                    new ForegroundColorSpan(PlaceholderColor), 
                    0, 
                    Placeholder.Length, 
                    SpanTypes.InclusiveInclusive);
                
                // Красим оставшийся текст
                placeholderSpanned.SetSpan(
                    new ForegroundColorSpan(remainingTextColor),
                    Placeholder.Length, 
                    Placeholder.Length + remainingText.Length,
                    SpanTypes.InclusiveInclusive);
                
                _placeholderTextView.SetText(
                    placeholderSpanned, 
                    TextView.BufferType.Spannable);
                
                return;
            }
            
            // Second case: with no remaining text, the placeholder is shown only while the field
            // is empty. Otherwise the placeholder view gets an empty string, which hides it.
            if (string.IsNullOrEmpty(remainingText))
            {
                // Выводим только placeholder в случае, если нет дополнительного текста
                var placeholder = Placeholder ?? string.Empty;
                var updatedPlaceholder = string.IsNullOrEmpty(text) 
                    ? placeholder 
                    : string.Empty;
                var updatedPlaceholderSpanned = new SpannableStringBuilder(updatedPlaceholder);
                
                // Красим всё как плейсхолдер
                updatedPlaceholderSpanned.SetSpan(
                    new ForegroundColorSpan(PlaceholderColor), 
                    0, 
                    updatedPlaceholder.Length, 
                    SpanTypes.InclusiveInclusive);
                 
                _placeholderTextView.SetText(
                    updatedPlaceholderSpanned, 
                    TextView.BufferType.Spannable);
                
                return;
            }
            
            // Third case: the typed text is repeated in transparent color so the remaining text
            // begins exactly after the visible characters. For example, text "12" with remaining
            // "34" gives "1234" with "12" invisible. This case is also reached with an empty field
            // when the first case does not apply.
            var emptyPlaceholderSpanned = new SpannableStringBuilder(text + remainingText);
            emptyPlaceholderSpanned.SetSpan(
                new ForegroundColorSpan(AColor.Transparent), 
                0, 
                text.Length, 
                SpanTypes.InclusiveInclusive);
            emptyPlaceholderSpanned.SetSpan(
                new ForegroundColorSpan(remainingTextColor), 
                text.Length, 
                text.Length + remainingText.Length, 
                SpanTypes.InclusiveInclusive);
            
            _placeholderTextView.SetText(
                emptyPlaceholderSpanned,
                TextView.BufferType.Spannable);
        }

        private void UpdatePointerPositionFromResult(TextFormatterResult result)
        {
            if (result.PointerPosition.HasValue)
            {
                // The cursor is the smallest of the result length, the formatter's position and
                // the edit text length, and never below 0. For example, lengths 5 and 5 with a
                // position of 7 give 5.
                var newSelectionPointer = new[]
                    {
                        result.Text.Length,
                        result.PointerPosition.Value, // Используется позиция курсора полученное от IMaskedTextProvider
                        _editText.Length()
                    }.Min();
                var pointerPosition = Math.Max(0, newSelectionPointer);
                _editText.SetSelection(pointerPosition);
            }
        }

        private void OnTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            var beforeChangeText = _oldText ?? string.Empty;
            var currentText = e.Text?.ToString() ?? string.Empty;
            
            // Equal text means the callback came from SetText inside this class, or nothing
            // actually changed.
            if (beforeChangeText == currentText)
            {
                return;
            }

            if (Formatter == null)
            {
                _remainingText = null;
                SetText(FitMaxLength(currentText));
                SetFormatterKeyboard(null);
                UpdatePlaceholder();
                return;
            }

            // The inserted part is the AfterCount characters from e.Start, and the replaced range
            // is e.Start to e.Start + BeforeCount in the old text. For example, typing "5" at
            // index 3 gives "5" and the range 3..3.
            var formatterRequest = new TextFormatterRequest(
                beforeChangeText,
                currentText,
                currentText.Substring(e.Start, e.AfterCount),
                new Range(e.Start, e.Start + e.BeforeCount),
                IsPassword);
                
            var result = Formatter.Format(formatterRequest);
            
            _remainingText = result.RemainingText;
            
            SetText(result.Text);
            SetFormatterKeyboard(result.Keyboard);
            UpdatePlaceholder();
            UpdatePointerPositionFromResult(result);
        }

        bool ATextView.IOnEditorActionListener.OnEditorAction(ATextView v, ImeAction actionId, KeyEvent e)
        {
            if (v == null)
            {
                // True is returned on every path, so the edit text's default action handling never
                // runs.
                return true;
            }
            // An action counts as completion when it is Done, the action configured in ImeOptions,
            // or the release of a hardware Enter key, which arrives as ImeNull.
            if (actionId == ImeAction.Done ||
                actionId == _editText.ImeOptions ||
                (actionId == ImeAction.ImeNull && e != null && e.KeyCode == Keycode.Enter && e.Action == KeyEventActions.Up))
            {
                // Закрываем клавиатуры и переходим на новую строку
                if (_editText.ImeOptions == ImeAction.Next)
                {
                    // With Next, focus moves to the next focusable view forward. The keyboard is
                    // hidden if that view is not a text editor, or if there is no next view.
                    var nextField = FocusSearch(v, FocusSearchDirection.Forward);
                    if (nextField != null)
                    {
                        nextField.RequestFocus();
                        if (!nextField.OnCheckIsTextEditor())
                        {
                            HideKeyboard();
                        }
                    }
                    else
                    {
                        _editText.ClearFocus();
                        HideKeyboard();
                    }
                }
                else
                {
                    _editText.ClearFocus();
                    HideKeyboard();
                }
                
                // Completed is raised after focus handling for every accepted action.
                Completed?.Invoke(this, EventArgs.Empty);
            }
            return true;
        }

        public void SetFont(Font font, double fontSize)
        {
            // Both views get the same size in scaled pixels so the placeholder spans stay aligned
            // with the typed characters.
            _editText.SetTextSize(ComplexUnitType.Sp, (float)fontSize);
            _placeholderTextView.SetTextSize(ComplexUnitType.Sp, (float)fontSize);
        }

        private ImeAction ReturnTypeToAndroidImeAction (ReturnType returnType)
        {
            switch (returnType) {
                case ReturnType.Go:
                    return ImeAction.Go;
                case ReturnType.Next:
                    return ImeAction.Next;
                case ReturnType.Search:
                    return ImeAction.Search;
                case ReturnType.Send:
                    return ImeAction.Send;
                case ReturnType.Done:
                    return ImeAction.Done;
                case ReturnType.Default:
                    // Default maps to Done, like Done itself. Values outside these cases throw.
                    return ImeAction.Done;
                default:
                    throw new NotImplementedException(string.Format("ReturnType {0} not supported", returnType));
            }
        }
        
        private void SetFormatterKeyboard(HKeyboard keyboard = null)
        {
            // UpdateKeyboard runs only when the value differs, so repeated formatter results with
            // the same keyboard do not rebuild the key listener.
            var keyboardChanged = keyboard != _formatterKeyboard;
            _formatterKeyboard = keyboard;
            if (keyboardChanged)
            {
                UpdateKeyboard();
            }
        }
        
        private void UpdateKeyboard()
        {
            var targetKeyboard = (_formatterKeyboard ?? Keyboard).ToInputType();
            // The password flag is added to the input type taken from the formatter keyboard, or
            // from Keyboard when the formatter supplies none.
            var targetInputType = IsPassword
                ? targetKeyboard | InputTypes.TextVariationPassword
                : targetKeyboard;

            UpdateTransformationMethod();

            var keyListener = _editText.KeyListener;
            // A new listener is built only when the input type differs, because the listener
            // carries the input type as a whole object.
            if (keyListener == null || keyListener.InputType != targetInputType)
            {
                _editText.KeyListener = new HEntryKeyListener(targetInputType);
            }
        }
        

        public void HideKeyboard()
        {
            using (var inputManager =
                   (InputMethodManager)_editText.Context?.GetSystemService(Context.InputMethodService))
            {
                var windowToken = _editText?.WindowToken;
                // Hiding needs a window token. Before the edit text is attached there is none, and
                // nothing happens.
                if (windowToken != null && inputManager != null)
                {
                    inputManager.HideSoftInputFromWindow(windowToken, HideSoftInputFlags.None);
                }
            }
        }

        public void ShowKeyboard()
        {
            using (var inputManager =
                   (InputMethodManager)_editText.Context?.GetSystemService(Context.InputMethodService))
            {
                inputManager?.ShowSoftInput(_editText, 0);   
            }
        }

        // В некоторых случаях, таких как использование Toolbar,
        // клавиатура может не поднимться (или может неожиданно закрыться),
        // если она появляется сразу после возвращения курсора.
        // Этот метод можно использовать, чтобы обойти эту проблему.
        public void PostShowKeyboard()
        {
            // Posting defers ShowKeyboard until the current main-thread work is done. The disposed
            // check covers a view released before the posted action runs.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (_editText.IsDisposed())
                {
                    return;
                }

                ShowKeyboard();
            });
        }

        private void UpdateTransformationMethod()
        {
            if (!IsPassword)
            {
                _editText.TransformationMethod = null;
                return;
            }
            
            // A custom character uses HEntryPasswordTransformationMethod. Otherwise the platform's
            // standard password masking is used.
            _editText.TransformationMethod = PasswordChar.HasValue
                ? new HEntryPasswordTransformationMethod(PasswordChar.Value)
                : PasswordTransformationMethod.Instance;
        }

        public void OnFocusChange(AView v, bool hasFocus)
        {
            // The reported focus is the edit text's, because this view registered itself as the
            // edit text's focus listener in the constructor.
            FocusChanged?.Invoke(this, hasFocus);
        }
    }
}
