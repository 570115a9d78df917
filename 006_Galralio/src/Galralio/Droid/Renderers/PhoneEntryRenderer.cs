/*
 * Renders the shared PhoneEntry as a FrameLayout that holds a background TextView under a
 * digits-only EditText, so a formatting mask can show through behind the typed number. Each edit
 * passes through the text-watcher callbacks. BeforeTextChanged records the old text and caret.
 * AfterTextChanged asks the element to format the input, writes the formatted text back, places
 * the caret and pushes the first value returned by GetFormattedNumber into PhoneNumber. The shared
 * formattingIsBusy flag stops this write-back from re-entering the watcher or being overwritten by
 * the PhoneNumber change it raises.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Galralio.Droid.Extensions;
using Galralio.Views.Controls;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.PhoneEntry), typeof(Galralio.Droid.Renderers.PhoneEntryRenderer))]

namespace Galralio.Droid.Renderers
{
    public class PhoneEntryRenderer : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<PhoneEntry, FrameLayout>, ITextWatcher
    {
        EditText editText;
        TextView backText;
        bool disposed;
        /// <summary>
        /// Text and caret from just before an edit, captured in BeforeTextChanged and read by
        /// SetPosition.
        /// </summary>
        string beforeText;
        int beforeSelectionStart;
        bool isDeletion;
        /// <summary>
        /// True while AfterTextChanged rewrites the text; it guards both the watcher and the
        /// PhoneNumber handler against re-entry.
        /// </summary>
        bool formattingIsBusy;
        /// <summary>
        /// True when an edit starts at index 0 of text shorter than two characters; in that case
        /// the caret simply goes to the end.
        /// </summary>
        bool isStart;

        public PhoneEntryRenderer(Context context) : base(context)
        {
        }

        protected override FrameLayout CreateNativeControl()
        {
            return new FrameLayout(Context);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<PhoneEntry> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is null)
                return;

            if (Control is null)
                SetNativeControl(CreateNativeControl());

            if (editText is null)
                editText = new EditText(Context);

            if (backText is null)
                backText = new TextView(Context);

            Control.SetBackgroundColor(Color.Transparent);
            editText.SetBackgroundColor(Color.Transparent);
            backText.SetBackgroundColor(Color.Transparent);

            Control.SetPadding(0, 0, 0, 0);
            editText.SetPadding(0, 0, 0, 0);
            backText.SetPadding(0, 0, 0, 0);

            (backText.Parent as ViewGroup)?.RemoveView(backText);
            (editText.Parent as ViewGroup)?.RemoveView(editText);
            // backText is added first so that it lies under editText; both are detached from any
            // earlier parent beforehand, because a view can have only one parent.
            Control.AddView(backText);
            Control.AddView(editText);

            editText.InputType = InputTypes.ClassNumber;
            // Removing the listener and handler before adding them keeps exactly one of each when
            // the element changes more than once.
            editText.RemoveTextChangedListener(this);
            editText.AddTextChangedListener(this);
            editText.EditorAction -= OnEditorAction;
            editText.EditorAction += OnEditorAction;
            editText.KeyListener = Android.Text.Method.DigitsKeyListener.GetInstance("0123456789 +");

            if ((int)Build.VERSION.SdkInt >= 25)
                editText.RevealOnFocusHint = !editText.RevealOnFocusHint;

            UpdatePlaceholder();
            UpdateFont();
            SetFlowDirection();

            // Setting the text runs the watcher, so the initial number is formatted like typed
            // input.
            editText.Text = Element.PhoneNumber;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (IsDisposed())
                return;

            switch (e.PropertyName)
            {
                case nameof(Element.FlowDirection):
                    SetFlowDirection();
                    break;
                case nameof(Element.FontSize):
                case nameof(Element.TextColor):
                    UpdateFont();
                    break;
                case nameof(Element.Placeholder):
                case nameof(Element.PlaceholderColor):
                    UpdatePlaceholder();
                    break;
                case nameof(Element.PhoneNumber):
                    // Skipped while formatting, because SetValueFromRenderer in AfterTextChanged
                    // raises this change, and writing editText.Text again would reset the text
                    // being edited.
                    if (!formattingIsBusy)
                        editText.Text = Element.PhoneNumber;
                    break;
            }
        }

        protected override void OnFocusChangeRequested(object sender, Xamarin.Forms.VisualElement.FocusRequestArgs e)
        {
            if (IsDisposed())
                return;

            if (e.Focus)
                ShowKeyboard(editText);
            else
                HideKeyboard(editText);

            e.Result = true;
        }

        public void AfterTextChanged(IEditable s)
        {
            if (formattingIsBusy)
                return;

            formattingIsBusy = true;

            var current = s.ToString();
            // Returns three strings: the value for PhoneNumber, the mask drawn behind the text,
            // and the text to show.
            var (clearMask, mask, text) = Element.GetFormattedNumber(current);

            // Replacing the editable content re-enters this callback, and the busy flag set above
            // makes that inner call return immediately.
            s.Clear();
            s.Append(text);

            SetPosition(text);
            SetBackgroundMask(mask, text);
            Element.SetValueFromRenderer(PhoneEntry.PhoneNumberProperty, clearMask);

            formattingIsBusy = false;
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
            if (formattingIsBusy)
                return;

            beforeText = editText.Text;
            beforeSelectionStart = editText.SelectionStart;
            // after is the number of characters replacing the changed range, so zero marks a
            // deletion.
            isDeletion = after < 1;
            isStart = start == 0 && editText.Text?.Length < 2;
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }

        /// <summary>
        /// On insertion, the caret starts at the old caret, steps over a space or plus now sitting
        /// there, then moves past the new character: old caret 2 with formatted text "12 93" gives
        /// 3, then 4. On deletion, or when the text got shorter, it goes one left of the old caret
        /// and one more if it would land just after a space: old caret 4 with new text "12 45"
        /// gives 3, then 2. The result is clamped to between zero and the text length.
        /// </summary>
        private void SetPosition(string text)
        {
            int position;

            if (isStart || text.Length <= 0)
                position = text.Length;
            else
            {
                position = text?.Length ?? 0;

                if (!isDeletion && !(text?.Length < beforeText?.Length))
                {
                    position = beforeSelectionStart;

                    if (text?.Length > position && (char.IsWhiteSpace(text[position]) || text[position] == '+'))
                        position++;

                    position++;
                }
                else
                {
                    position = beforeSelectionStart - 1;

                    if (text?.Length > position && position > 0 && char.IsWhiteSpace(text[position - 1]))
                        position--;
                }

                if (position > text.Length)
                    position = text.Length;

                if (position < 0)
                    position = 0;
            }

            editText.SetSelection(position);
        }

        private void UpdatePlaceholder()
        {
            editText.Hint = Element.Placeholder;

            var color = Element.PlaceholderColor.ToAndroid();
            editText.SetHintTextColor(color);
            backText.SetTextColor(color);
        }

        private void UpdateFont()
        {
            editText.SetTextSize(global::Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
            backText.SetTextSize(global::Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
            editText.SetTextColor(Element.TextColor.ToAndroid());
        }

        private void SetFlowDirection()
        {
            // Whatever the element's FlowDirection, the layout direction of all three views is
            // forced to left-to-right below.
            if ((int)Build.VERSION.SdkInt < 17 || !Xamarin.Forms.Platform.Android.ContextExtensions.HasRtlSupport(Context))
                backText.Gravity = editText.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;
            else
            {
                backText.TextAlignment = editText.TextAlignment = TextAlignment.ViewStart;
                backText.Gravity = editText.Gravity = GravityFlags.CenterVertical;
            }

            Control.LayoutDirection = backText.LayoutDirection = editText.LayoutDirection = global::Android.Views.LayoutDirection.Ltr;
        }

        void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // A hardware Enter key comes as key down and key up; only the key up returns.
            if (e.Event?.Action == KeyEventActions.Down)
                return;

            HideKeyboard(editText);
            Element?.SendReturn();
        }

        /// <summary>
        /// Draws the mask behind the text with its first text.Length characters transparent, so
        /// only the part not yet typed shows: a 10-character mask with 4 typed characters shows
        /// characters 4 to 9.
        /// </summary>
        void SetBackgroundMask(string withMask, string text)
        {
            if (!string.IsNullOrWhiteSpace(withMask))
            {
                var formated = new SpannableString(withMask);
                formated.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.Transparent), 0, text?.Length ?? 0, SpanTypes.InclusiveExclusive);

                backText.TextFormatted?.Dispose();
                backText.TextFormatted = formated;
            }
            else
                backText.TextFormatted = null;
        }

        void ShowKeyboard(TextView view)
        {
            if (view?.Context is null)
                return;

            var imm = (view.Context.GetSystemService(Context.InputMethodService) as InputMethodManager);
            // Focus and the keyboard request are posted to the main thread, and the
            // InputMethodManager is disposed inside the posted action.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                view.RequestFocus();
                imm?.ShowSoftInput(view, ShowFlags.Forced);
                imm?.Dispose();
            });
        }

        void HideKeyboard(TextView view)
        {
            if (view?.Context is null)
                return;

            using (var inputMethodManager = view.Context.GetSystemService(Context.InputMethodService) as InputMethodManager)
            {

                // Hiding needs the view's window token, which is null while the view is not
                // attached to a window; focus is cleared either way.
                var windowToken = view.WindowToken;

                if (windowToken != null && inputMethodManager != null)
                    inputMethodManager.HideSoftInputFromWindow(windowToken, 0);

                view.ClearFocus();
            }
        }

        /// <summary>
        /// A zero handle means the Java peer is gone, so callbacks that arrive after disposal are
        /// ignored.
        /// </summary>
        bool IsDisposed() => Handle == IntPtr.Zero;

        /// <summary>
        /// Runs once. With disposing true, it detaches the watcher and the editor handler before
        /// disposing both child views.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;

            if (disposing && editText != null)
            {
                editText.RemoveTextChangedListener(this);
                editText.EditorAction -= OnEditorAction;
                editText.Dispose();
                editText = null;

                backText.Dispose();
                backText = null;
            }

            base.Dispose(disposing);
        }
    }
}
