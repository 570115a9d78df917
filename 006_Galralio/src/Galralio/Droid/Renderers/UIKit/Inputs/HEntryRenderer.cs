/*
 * Connects the cross-platform HEntry element to the native HEntryView. OnElementChanged creates
 * the view once, subscribes to its text, completed and focus events, and pushes every element
 * property to it. After that, OnElementPropertyChanged re-pushes only the property that changed.
 * Changes also flow back from the native side: typed text and focus state are written into the
 * element through SetValueFromRenderer, and completion raises the element's Completed. Dispose
 * removes the three handlers attached at creation, so the view stops calling into this renderer.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Android.Content;
using Galralio.Core.Common.Inputs.Keyboard;
using Galralio.Core.Extensions;
using Galralio.Droid.Views.Controls.HEntry;
using Galralio.Views.Controls.UiKit.Inputs;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.UiKit.Inputs.HEntry), typeof(Galralio.Droid.Renderers.UIKit.Inputs.HEntryRenderer))]

namespace Galralio.Droid.Renderers.UIKit.Inputs
{
    public class HEntryRenderer : ViewRenderer<HEntry, HEntryView>
    {
        public HEntryRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only when a control exists, mirroring the subscription made
            // when the control was created.
            if (disposing && Control != null)
            {
                Control.TextChanged -= OnTextChanged;
                Control.Completed -= OnCompleted;
                Control.FocusChanged -= OnControlFocusChanged;
            }

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<HEntry> e)
        {
            // The control is created and wired before base.OnElementChanged, so it already exists
            // while the base handles the new element. A later element change keeps the same view
            // and subscriptions.
            if (Control == null)
            {
                var textView = new HEntryView(Context);

                textView.TextChanged += OnTextChanged;
                textView.Completed += OnCompleted;
                textView.FocusChanged += OnControlFocusChanged;

                SetNativeControl(textView);
            }

            base.OnElementChanged(e);

            // A null NewElement means the element was detached, and nothing is pushed. Otherwise
            // every property is applied once, with IsPassword before PasswordChar and Formatter
            // before Text.
            if (e.NewElement != null)
            {
                UpdateEnabled();
                UpdatePassword();
                UpdatePasswordChar();
                UpdateFormatter();
                UpdateText();
                UpdateTextColor();
                UpdatePlaceholder();
                UpdatePlaceholderColor();
                UpdateRemainingTextColor();
                UpdateRemainingTextColorUsage();
                UpdatePlaceholderBehaviour();
                UpdateKeyboard();
                UpdateReturnType();
                UpdateFont();
                UpdateMaxLength();
                UpdatePadding();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(Element.IsEnabled):
                    UpdateEnabled();
                    break;

                case nameof(Element.IsPassword):
                    UpdatePassword();
                    break;

                case nameof(Element.PasswordChar):
                    UpdatePasswordChar();
                    break;

                case nameof(Element.Formatter):
                    UpdateFormatter();
                    break;

                case nameof(Element.Text):
                    UpdateText();
                    break;

                case nameof(Element.TextColor):
                    UpdateTextColor();
                    break;

                case nameof(Element.Placeholder):
                    UpdatePlaceholder();
                    break;

                // RemainingTextColor falls back to the placeholder color, so a placeholder color
                // change must refresh it too.
                case nameof(Element.PlaceholderColor):
                    UpdatePlaceholderColor();
                    UpdateRemainingTextColor();
                    break;

                case nameof(Element.RemainingTextColor):
                    UpdateRemainingTextColor();
                    break;

                case nameof(Element.RemainingTextColorUsage):
                    UpdateRemainingTextColorUsage();
                    break;

                case nameof(Element.PlaceholderBehaviour):
                    UpdatePlaceholderBehaviour();
                    break;

                // All four keyboard properties feed the single value built by GetHKeyboard, so a
                // change to any of them rebuilds the whole keyboard setting.
                case nameof(Element.Keyboard):
                case nameof(Element.KeyboardSpellcheck):
                case nameof(Element.KeyboardCapitalization):
                case nameof(Element.KeyboardSuggestion):
                    UpdateKeyboard();
                    break;

                case nameof(Element.ReturnType):
                    UpdateReturnType();
                    break;

                case nameof(Element.FontFamily):
                case nameof(Element.FontSize):
                case nameof(Element.FontAttributes):
                    UpdateFont();
                    break;

                case nameof(Element.MaxLength):
                    UpdateMaxLength();
                    break;

                case nameof(Element.Padding):
                    UpdatePadding();
                    break;
            }
        }

        private void UpdateEnabled()
        {
            Control.Enabled = Element.IsEnabled;
        }

        private void UpdateFormatter()
        {
            Control.Formatter = Element.Formatter;
        }

        private void UpdateText() => Control.Text = Element.Text;

        private void UpdateTextColor()
        {
            // Color.Default maps to black rather than the platform's own default text color.
            Control.TextColor = Element.TextColor == Color.Default ? Android.Graphics.Color.Black : Element.TextColor.ToAndroid();
        }

        private void UpdatePlaceholder() => Control.Placeholder = Element.Placeholder;

        private void UpdatePlaceholderColor()
        {
            // Color.Default maps to LightGray.
            Control.PlaceholderColor = Element.PlaceholderColor == Color.Default
                ? Android.Graphics.Color.LightGray
                : Element.PlaceholderColor.ToAndroid();
        }

        private void UpdateRemainingTextColor()
        {
            // Falls back in two steps. If RemainingTextColor is Default and PlaceholderColor is
            // red, the result is red. If both are Default, it is LightGray, like the placeholder.
            // An explicit RemainingTextColor always wins.
            Control.RemainingTextColor = Element.RemainingTextColor == Color.Default
                ? (Element.PlaceholderColor == Color.Default
                    ? Android.Graphics.Color.LightGray
                    : Element.PlaceholderColor.ToAndroid())
                : Element.RemainingTextColor.ToAndroid();
        }

        private void UpdateRemainingTextColorUsage()
        {
            Control.RemainingTextColorUsage = Element.RemainingTextColorUsage;
        }

        private void UpdatePlaceholderBehaviour() =>
            Control.PlaceholderBehaviour = Element.PlaceholderBehaviour;

        private void UpdateKeyboard()
        {
            Control.Keyboard = Element.GetHKeyboard();
        }

        private void UpdatePassword() => Control.IsPassword = Element.IsPassword;

        private void UpdatePasswordChar() => Control.PasswordChar = Element.PasswordChar;
        
        private void UpdateReturnType() => Control.ReturnType = Element.ReturnType;

        private void UpdateMaxLength() => Control.MaxLength = Element.MaxLength;

        void UpdatePadding() => Control.Padding = Element.Padding;

        private void UpdateFont()
        {
            // Skips the update when no element is attached.
            if (Element == null)
            {
                return;
            }

            // Family and attributes come from GetFont, while size is passed separately.
            Control.SetFont(Element.GetFont(), Element.FontSize);
        }
        
        /// <summary>
        /// Writes native text into the element's Text through SetValueFromRenderer, the route
        /// renderers use to update a bindable property from the native side. When no element is
        /// attached, the cast yields null and the write is skipped.
        /// </summary>
        void OnTextChanged(object sender, EventArgs e)
        {
            ((IElementController)Element)?.SetValueFromRenderer(HEntry.TextProperty, Control.Text);
        }

        private void OnCompleted(object sender, EventArgs e)
        {
            Element.SendCompleted();
        }

        /// <summary>
        /// IsFocused is read-only on the element, so it is set through its property key.
        /// </summary>
        void OnControlFocusChanged(object sender, bool focused)
        {
            ((IElementController)Element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);
        }
        
        /// <summary>
        /// The keyboard is hidden before the base removes focus. PostShowKeyboard is called only
        /// after the base has handled the focus request, so showing follows the focus change.
        /// </summary>
        protected override void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            if (e.Focus == false)
            {
                Control.HideKeyboard();
            }

            base.OnFocusChangeRequested(sender, e);

            if (e.Focus == true)
            {
                Control?.PostShowKeyboard();
            }
        }
    }
}
