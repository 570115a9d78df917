/*
 * Renders the ExtendedEntry Forms control on Android as an inflated ConstraintLayout holding a
 * Material TextInputLayout, a TextInputEditText, a clear button and a password-visibility button.
 * OnElementChanged builds that layout, registers this renderer as the edit text's focus, text and
 * editor-action listener, and then pushes the element's current values to the native views through
 * the Set and Update helpers. OnElementPropertyChanged later reruns only the helper for the
 * property that changed. Text moves both ways: SetText copies element text into the edit text, and
 * OnTextChanged writes typed text back through SetValueFromRenderer. Focus changes update the
 * element's focus state and recolor the underline, and hint label colors are written into private
 * TextInputLayout fields by Java reflection.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.View;
using Google.Android.Material.TextField;
using Galralio.Droid.Extensions;
using Galralio.Droid.Listeners;
using Galralio.Extensions.Forms;
using Galralio.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Application = Android.App.Application;
using Color = Android.Graphics.Color;
using ImageButton = Android.Widget.ImageButton;
using TextAlignment = Xamarin.Forms.TextAlignment;
using ViewRenderer = Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<Galralio.Views.Controls.ExtendedEntry, AndroidX.ConstraintLayout.Widget.ConstraintLayout>;
using Forms = Xamarin.Forms.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Galralio.Views.Controls.ExtendedEntry), typeof(Galralio.Droid.Renderers.ExtendedEntryRenderer))]

namespace Galralio.Droid.Renderers {
	/// <summary>
	/// The renderer implements ITextWatcher and IOnEditorActionListener itself, so OnElementChanged
	/// can pass this to AddTextChangedListener and SetOnEditorActionListener, and the same instance
	/// must be removed again on element change or dispose.
	/// </summary>
	public class ExtendedEntryRenderer : ViewRenderer,
		Android.Text.ITextWatcher, TextView.IOnEditorActionListener {

		#region Private Fields

		/// <summary>
		/// Last focus state reported by ControlOnFocusChange. SetLabelAndUnderlineColor reads it so
		/// that a color change made while focused still uses the active color.
		/// </summary>
		private bool _hasFocus;
		/// <summary>
		/// Text colors the edit text had right after inflation, captured before SetTextColor runs,
		/// so a TextColor of Default can restore them.
		/// </summary>
		private ColorStateList _defaultTextColor;

		private TextInputEditText? _editText;
		private TextInputLayout _textInputLayout = default!;

		private ImageButton _clearButton = default!;
		private ImageButton _passwordToggleButton = default!;

		/// <summary>
		/// True while the password text is masked. SetInputType sets it when IsPassword is on, and
		/// the toggle button flips it on each tap.
		/// </summary>
		private bool _isPassword;

		#endregion



		#region Public Constructors

		public ExtendedEntryRenderer(Context context)
			: base(context) {
			AutoPackage = false;
		}

		#endregion



		#region Protected Properties

		protected TextInputEditText? EditText => _editText;

		#endregion



		#region Public Methods

		public bool OnEditorAction(TextView? v, [GeneratedEnum] ImeAction actionId, KeyEvent? e) {
			// A zero Handle means the Java peer is gone. Returning false here leaves the action to
			// the platform once the views are released.
			if (Element is null ||
				_textInputLayout is null || _textInputLayout.Handle == IntPtr.Zero ||
				EditText is null || EditText.Handle == IntPtr.Zero) {
				return false;
			}

			// Any real IME action (Done, Go, Next, Send, Search) completes the entry, so Next also
			// clears focus instead of moving on. ImeNull comes from a hardware Enter key and
			// completes only on key-up, so one press fires once. The method then returns true,
			// consuming the action.
			if (actionId != ImeAction.ImeNull || (actionId == ImeAction.ImeNull && e!.KeyCode == Keycode.Enter && e.Action == KeyEventActions.Up)) {
				_textInputLayout.ClearFocus();
				HideKeyboard();
				Element.SendCompleted();
			}

			return true;
		}

		public void AfterTextChanged(IEditable? s) {
		}

		public void BeforeTextChanged(Java.Lang.ICharSequence? s, int start, int count, int after) {
		}

		/// <summary>
		/// Pushes native text back to the element. Setting the bindable property raises Text
		/// changed, and SetText's equality check then stops the echo.
		/// </summary>
		public void OnTextChanged(Java.Lang.ICharSequence? s, int start, int before, int count) {
			// When the element text is null or blank and the native text is empty, nothing is
			// written. For example, clearing an empty field leaves a null Text as null instead of
			// replacing it with "".
			if (Element is null ||
				(string.IsNullOrWhiteSpace(Element.Text) && s is not null && s.Length() == 0) ||
				_textInputLayout is null || _textInputLayout.Handle == IntPtr.Zero ||
				EditText is null || EditText.Handle == IntPtr.Zero) {
				return;
			}

			((IElementController?)Element)?.SetValueFromRenderer(Entry.TextProperty, s?.ToString());
		}

		#endregion



		#region Protected Methods

		/// <summary>
		/// Called from OnElementChanged for each new element. The null-forgiving casts assume the
		/// layout resource contains all four view ids.
		/// </summary>
		protected override ConstraintLayout? CreateNativeControl() {
			var layout = (ConstraintLayout?)LayoutInflater.From(Context)?
				.Inflate(Resource.Layout.extended_entry_layout, null, false);

			_textInputLayout = layout!.FindViewById<TextInputLayout>(Resource.Id.textInput)!;
			_editText = layout.FindViewById<TextInputEditText>(Resource.Id.inputEditText);
			_passwordToggleButton = layout.FindViewById<ImageButton>(Resource.Id.passwordToggleButton)!;
			_clearButton = layout.FindViewById<ImageButton>(Resource.Id.clearButton)!;

			// Gives the underline its unfocused placeholder color before any focus event arrives.
			_editText!.BackgroundTintList = ColorStateList.ValueOf(GetPlaceholderColor());
			_editText!.SetTextSize(ComplexUnitType.Sp, (float)Element.FontSize);

			// Acts only on the Up event but returns true for every event, so down and move events
			// are consumed by this listener as well.
			_clearButton.SetOnTouchListener(new ViewOnTouchListener((_, e) => {
				if (e is null || e.Action != MotionEventActions.Up) {
					return true;
				}

				// Clearing the text goes through OnTextChanged, which forwards the empty value to
				// the element unless the element text was already blank.
				_editText.Text = null;
				if (_editText.IsFocused) {
					_editText.RequestFocus();
				}

				return true;
			}));

			_passwordToggleButton.SetOnTouchListener(new ViewOnTouchListener((_, e) => {
				if (e is null || e.Action != MotionEventActions.Up) {
					return true;
				}

				// Switches between masked and plain text, then flips the flag. The icon shows
				// baseline_visibility while masked and baseline_visibility_off while the text is
				// visible.
				if (_isPassword) {
					_editText.TransformationMethod = HideReturnsTransformationMethod.Instance;
				} else {
					_editText.TransformationMethod = PasswordTransformationMethod.Instance;
				}

				_isPassword = !_isPassword;

				_passwordToggleButton.SetImageResource(_isPassword
					? Resource.Drawable.baseline_visibility_24
					: Resource.Drawable.baseline_visibility_off_24);

				if (_editText.IsFocused) {
					_editText.RequestFocus();
				}

				return true;
			}));

			return layout;
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Galralio.Views.Controls.ExtendedEntry>? e) {
			base.OnElementChanged(e);

			// Detaches this renderer from the edit text serving the old element before a new
			// layout replaces it, so the old views stop calling back.
			if (e!.OldElement is not null) {
				EditText!.FocusChange -= ControlOnFocusChange;
				EditText.RemoveTextChangedListener(this);
				EditText.SetOnEditorActionListener(null);
				e.OldElement.Wipe();
			}

			if (e.NewElement == null) {
				return;
			}

			// A new native layout is inflated for every new element, so all fields filled in
			// CreateNativeControl refer to that layout from here on.
			SetNativeControl(CreateNativeControl());

			if (!string.IsNullOrWhiteSpace(Element!.AutomationId)) {
				EditText!.ContentDescription = Element.AutomationId;
			}

			// Must run before SetTextColor below, which may replace these colors.
			_defaultTextColor = EditText?.TextColors;

			Focusable = true;
			EditText!.ShowSoftInputOnFocus = true;
			EditText.FocusChange += ControlOnFocusChange;
			EditText?.AddTextChangedListener(this);
			EditText?.SetOnEditorActionListener(this);

			// Provisional value that SetReturnType overwrites later in this method.
			EditText.ImeOptions = ImeAction.Done;

			// SetFloatingHintEnabled reapplies the font after SetFontAttributesSizeAndFamily.
			// UpdateCanClear runs after SetInputType so the clear button stays hidden for password
			// entries.
			SetText();
			SetHintText();
			SetErrorText();
			SetFontAttributesSizeAndFamily();
			SetInputType();
			SetTextColor();
			SetHorizontalTextAlignment();
			SetFloatingHintEnabled();
			SetIsEnabled();
			SetErrorDisplay();
			SetLabelAndUnderlineColor();
			SetReturnType();
			UpdateIsReadonly();
			UpdateCanClear();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) {
			// This guard runs before the base call, so property changes that arrive after the
			// native views are released are ignored entirely.
			if (Element is null ||
				_textInputLayout is null || _textInputLayout.Handle == IntPtr.Zero ||
				EditText is null || EditText.Handle == IntPtr.Zero) {
				return;
			}

			base.OnElementPropertyChanged(sender, e);

			// Each property maps to one helper. IsPassword and Keyboard share SetInputType because
			// both feed the same InputType value.
			if (e.PropertyName == Entry.PlaceholderProperty.PropertyName) {
				SetHintText();
			}
			else if (e.PropertyName == ExtendedEntry.ErrorTextProperty.PropertyName) {
				SetErrorText();
			}
			else if (e.PropertyName == Entry.IsPasswordProperty.PropertyName
				|| e.PropertyName == InputView.KeyboardProperty.PropertyName) {
				SetInputType();
			}
			else if (e.PropertyName == Entry.TextProperty.PropertyName) {
				SetText();
			}
			else if (e.PropertyName == Entry.HorizontalTextAlignmentProperty.PropertyName) {
				SetHorizontalTextAlignment();
			}
			else if (e.PropertyName == ExtendedEntry.FloatingHintEnabledProperty.PropertyName) {
				SetFloatingHintEnabled();
			}
			else if (e.PropertyName == VisualElement.IsEnabledProperty.PropertyName) {
				SetIsEnabled();
			}
			else if (e.PropertyName == Entry.FontAttributesProperty.PropertyName
				|| e.PropertyName == Entry.FontFamilyProperty.PropertyName
				|| e.PropertyName == Entry.FontSizeProperty.PropertyName) {
				SetFontAttributesSizeAndFamily();
			}
			else if (e.PropertyName == ExtendedEntry.ActivePlaceholderColorProperty.PropertyName
				|| e.PropertyName == Entry.PlaceholderColorProperty.PropertyName) {
				SetLabelAndUnderlineColor();
			}
			else if (e.PropertyName == Entry.TextColorProperty.PropertyName) {
				SetTextColor();
			}
			else if (e.PropertyName == Entry.ReturnTypeProperty.PropertyName) {
				SetReturnType();
			}
			else if (e.PropertyName == InputView.IsReadOnlyProperty.PropertyName) {
				UpdateIsReadonly();
			}
			else if (e.PropertyName == ExtendedEntry.CanClearProperty.PropertyName) {
				UpdateCanClear();
			}
		}

		/// <summary>
		/// Unhooks the same three callbacks as OnElementChanged and drops the edit text reference.
		/// After that, the EditText guards in the callbacks return early.
		/// </summary>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);

			if (disposing) {
				if (_editText is not null) {
					EditText!.FocusChange -= ControlOnFocusChange;
					EditText.RemoveTextChangedListener(this);
					EditText.SetOnEditorActionListener(null);
					_editText = null;
				}

				Element?.Wipe();
			}
		}

		#endregion



		#region Private Methods

		private void ControlOnFocusChange(object? sender, Android.Views.View.FocusChangeEventArgs args) {
			if (Element is null ||
				_textInputLayout is null || _textInputLayout.Handle == IntPtr.Zero ||
				EditText is null || EditText.Handle == IntPtr.Zero) {
				return;
			}

			_hasFocus = args.HasFocus;

			// Shows the soft keyboard 100 ms after focus is gained. The delayed callback checks
			// the handles again because the renderer or its views may have been released during
			// the delay.
			if (_hasFocus) {
				var manager = (Android.Views.InputMethods.InputMethodManager?)Application.Context
					.GetSystemService(Context.InputMethodService);

				if (manager is null || manager.Handle == IntPtr.Zero) {
					return;
				}

				EditText.PostDelayed(() => {
					if (manager.Handle == IntPtr.Zero ||
						Element is null ||
						_textInputLayout is null || _textInputLayout.Handle == IntPtr.Zero ||
						EditText is null || EditText.Handle == IntPtr.Zero) {
						return;
					}

					EditText.RequestFocus();
					manager.ShowSoftInput(EditText, 0);
				}, 100);
			}

			// Looks up the element's IsFocusedPropertyKey by name through GetInternalField, so
			// SetValueFromRenderer can write the focus state from the native side.
			var propKey = Element!.GetInternalField<BindablePropertyKey>("IsFocusedPropertyKey");
			((IElementController?)Element)?.SetValueFromRenderer(propKey, _hasFocus);

			// The underline uses the active color while focused and the placeholder color
			// otherwise.
			SetUnderlineColor(_hasFocus ? GetActivePlaceholderColor() : GetPlaceholderColor());
		}

		/// <summary>
		/// The soft_gray resource color is used when there is no element and is passed as the
		/// fallback to ToAndroid otherwise.
		/// </summary>
		private Color GetPlaceholderColor() {
			var element = Element;

			return element == null
				? Context!.Resources!.GetColor(Resource.Color.soft_gray)
				: element.PlaceholderColor.ToAndroid(Resource.Color.soft_gray, Context!);
		}

		/// <summary>
		/// ColorAccent serves as the fallback in both branches.
		/// </summary>
		private Color GetActivePlaceholderColor() {
			var xfxEntry = Element;

			return xfxEntry == null
				? new Color(Android.Resource.Attribute.ColorAccent)
				: xfxEntry.ActivePlaceholderColor.ToAndroid(Android.Resource.Attribute.ColorAccent, Context!);
		}

		private void SetLabelAndUnderlineColor() {
			var placeholder = GetPlaceholderColor();
			var activePlaceholder = GetActivePlaceholderColor();

			SetHintLabelDefaultColor(placeholder);
			SetHintLabelActiveColor(activePlaceholder);

			SetUnderlineColor(_hasFocus ? activePlaceholder : placeholder);
		}

		/// <summary>
		/// Uses the support tint API when the edit text implements ITintableBackgroundView, and the
		/// platform BackgroundTintList otherwise.
		/// </summary>
		private void SetUnderlineColor(Color color) {
			if (EditText!.IsNotAlive()) {
				return;
			}

			if (EditText is ITintableBackgroundView tintableBackgroundView) {
				tintableBackgroundView.SupportBackgroundTintList = ColorStateList.ValueOf(color);
			}
			else {
				EditText.BackgroundTintList = ColorStateList.ValueOf(color);
			}
		}

		/// <summary>
		/// Default, Done and any unlisted value all map to ImeAction.Done. Every one of these
		/// actions ends the entry in OnEditorAction.
		/// </summary>
		private void SetReturnType() {
			switch (Element!.ReturnType) {
				case ReturnType.Go: {
					EditText!.ImeOptions = ImeAction.Go;
					break;
				}

				case ReturnType.Default: {
					EditText!.ImeOptions = ImeAction.Done;
					break;
				}

				case ReturnType.Next: {
					EditText!.ImeOptions = ImeAction.Next;
					break;
				}

				case ReturnType.Send: {
					EditText!.ImeOptions = ImeAction.Send;
					break;
				}

				case ReturnType.Search: {
					EditText!.ImeOptions = ImeAction.Search;
					break;
				}

				case ReturnType.Done: {
					EditText!.ImeOptions = ImeAction.Done;
					break;
				}

				default: {
					EditText!.ImeOptions = ImeAction.Done;
					break;
				}
			}
		}

		/// <summary>
		/// The focused hint color is stored under one of two private field names, so both are
		/// tried. If neither exists, the exception propagates out of SetLabelAndUnderlineColor and
		/// out of OnElementChanged.
		/// </summary>
		private void SetHintLabelActiveColor(Color color) {
			var field = GetDeclaredField("focusedTextColor") ?? GetDeclaredField("mFocusedTextColor");

			if (field == null) {
				throw new Java.Lang.NoSuchFieldException($@"No field `focusedTextColor` or `mFocusedTextColor` in class {_textInputLayout.Class.Name}");
			}

			SetHintLabelColor(field, color);
		}

		private void SetHintLabelDefaultColor(Color color) {
			var field = GetDeclaredField("defaultHintTextColor") ?? GetDeclaredField("mDefaultTextColor");

			if (field == null) {
				throw new Java.Lang.NoSuchFieldException($@"No field `defaultHintTextColor` or `mDefaultTextColor` in class {_textInputLayout.Class.Name}");
			}

			SetHintLabelColor(field, color);
		}

		/// <summary>
		/// The private field has to be made accessible before it can be set. The color list holds a
		/// single state spec of {0}, which matches any view state, so the one color applies in
		/// every state.
		/// </summary>
		private void SetHintLabelColor(Java.Lang.Reflect.Field hint, Color color) {
			hint.Accessible = true;

			hint.Set(_textInputLayout,
				new ColorStateList(
					new[] { new[] { 0 } },
					new[] { (int)color }));
		}

		/// <summary>
		/// The equality check breaks the loop with OnTextChanged and avoids moving the caret when
		/// nothing changed. When a new value arrives while focused, the caret goes to the end:
		/// setting "abc" puts it at index 3.
		/// </summary>
		private void SetText() {
			if (EditText!.Text == Element!.Text) {
				return;
			}

			EditText.Text = Element!.Text;

			if (EditText.IsFocused) {
				EditText.SetSelection(EditText.Text!.Length);
			}
		}

		/// <summary>
		/// A formatted placeholder, when present, takes precedence over the plain Placeholder
		/// string.
		/// </summary>
		private void SetHintText() {
			if (Element!.FormattedPlaceholderText != null) {
				_textInputLayout.HintFormatted = Element.FormattedPlaceholderText?.ToAttributed(Font.Default, Element.TextColor, _textInputLayout.EditText);
			}
			else {
				_textInputLayout.Hint = Element!.Placeholder;
			}
		}

		private void SetTextColor() {
			if (Element!.TextColor == Xamarin.Forms.Color.Default) {
				EditText!.SetTextColor(_defaultTextColor);
			}
			else {
				EditText!.SetTextColor(Element.TextColor.ToAndroid());
			}
		}

		/// <summary>
		/// Center maps to CenterHorizontal and End to Right. Start and any other value map to Left.
		/// </summary>
		private void SetHorizontalTextAlignment() {
			switch (Element!.HorizontalTextAlignment) {
				case TextAlignment.Center: {
					EditText!.Gravity = GravityFlags.CenterHorizontal;
					break;
				}

				case TextAlignment.End: {
					EditText!.Gravity = GravityFlags.Right;
					break;
				}

				default: {
					EditText!.Gravity = GravityFlags.Left;
					break;
				}
			}
		}

		/// <summary>
		/// Both the floating hint and its animation follow the same flag, and the typeface and size
		/// are then applied again.
		/// </summary>
		private void SetFloatingHintEnabled() {
			_textInputLayout.HintEnabled = Element!.FloatingHintEnabled;
			_textInputLayout.HintAnimationEnabled = Element!.FloatingHintEnabled;

			SetFontAttributesSizeAndFamily();
		}

		/// <summary>
		/// Values other than New and Old leave ErrorEnabled as it was.
		/// </summary>
		private void SetErrorDisplay() {
			switch (Element!.ErrorDisplay) {
				case ErrorDisplay.New: {
					_textInputLayout.ErrorEnabled = true;
					break;
				}

				case ErrorDisplay.Old: {
					_textInputLayout.ErrorEnabled = false;
					break;
				}
			}
		}

		/// <summary>
		/// The same typeface is set on the edit text and the layout, so the hint label matches the
		/// text. Size is taken in sp from FontSize.
		/// </summary>
		private void SetFontAttributesSizeAndFamily() {
			EditText!.Typeface = _textInputLayout.Typeface = Element.ToTypeface();
			EditText!.SetTextSize(ComplexUnitType.Sp, (float)Element.FontSize);
		}

		/// <summary>
		/// An empty or null ErrorText clears the error by setting null.
		/// </summary>
		private void SetErrorText() {
			_textInputLayout.Error = !string.IsNullOrEmpty(Element!.ErrorText)
				? Element.ErrorText
				: null;
		}

		private void SetIsEnabled() {
			EditText!.Enabled = Element!.IsEnabled;
		}

		/// <summary>
		/// The keyboard's input type comes first, then the password variation matching its class is
		/// added. For example, a numeric keyboard gets NumberVariationPassword and a text keyboard
		/// gets TextVariationPassword. A password entry shows the toggle, hides the clear button
		/// and starts masked.
		/// </summary>
		private void SetInputType() {
			EditText!.InputType = Element!.Keyboard.ToInputType();

			if (Element.IsPassword && (EditText.InputType & InputTypes.ClassText) == InputTypes.ClassText) {
				EditText.TransformationMethod = new PasswordTransformationMethod();
				EditText.InputType |= InputTypes.TextVariationPassword;
			}

			if (Element.IsPassword && (EditText.InputType & InputTypes.ClassNumber) == InputTypes.ClassNumber) {
				EditText.TransformationMethod = new PasswordTransformationMethod();
				EditText.InputType |= InputTypes.NumberVariationPassword;
			}

			if (Element.IsPassword) {
				_passwordToggleButton.Visibility = ViewStates.Visible;
				_clearButton.Visibility = ViewStates.Gone;

				_isPassword = true;
			}
		}

		/// <summary>
		/// Returns null instead of throwing when the field is missing, logging the miss at info
		/// level.
		/// </summary>
		private Java.Lang.Reflect.Field? GetDeclaredField(string fieldName) {
			Java.Lang.Reflect.Field? field = null;

			try {
				field = _textInputLayout.Class.GetDeclaredField(fieldName);
			}
			catch (Java.Lang.NoSuchFieldException) {
				Android.Util.Log.Info("XfxEntryRendererDroid", $@"Swallowing NoSuchFieldException - {fieldName}.");
			}

			return field;
		}

		private void HideKeyboard() {
			var manager = (Android.Views.InputMethods.InputMethodManager?)Application.Context
				.GetSystemService(Context.InputMethodService);

			if (manager is null || manager.Handle == IntPtr.Zero ||
				Element is null ||
				_textInputLayout is null || _textInputLayout.Handle == IntPtr.Zero ||
				EditText is null || EditText.Handle == IntPtr.Zero) {
				return;
			}

			manager.HideSoftInputFromWindow(EditText.WindowToken, 0);
		}

		/// <summary>
		/// Read-only hides the cursor and makes all three views unfocusable. Only the clear button
		/// is disabled, and the edit text's Enabled is left to SetIsEnabled.
		/// </summary>
		private void UpdateIsReadonly() {
			var isEnabled = !Element!.IsReadOnly;

			EditText!.SetCursorVisible(isEnabled);

			_passwordToggleButton.Focusable
				= _clearButton.Focusable
					= EditText.Focusable
						= isEnabled;

			_passwordToggleButton.FocusableInTouchMode
				= _clearButton.FocusableInTouchMode
					= EditText.FocusableInTouchMode
						= isEnabled;

			_clearButton.Enabled = isEnabled;
		}

		/// <summary>
		/// The clear button is shown only when CanClear is set and the entry is not a password.
		/// </summary>
		private void UpdateCanClear() {
			_clearButton.Visibility = (Element!.CanClear && !Element!.IsPassword)
				? ViewStates.Visible
				: ViewStates.Gone;
		}

		#endregion

	}

}
