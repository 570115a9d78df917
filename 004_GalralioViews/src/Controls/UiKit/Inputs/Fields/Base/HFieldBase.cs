/*
 * Implements a Xamarin.Forms input field base that puts content supplied by derived classes inside
 * a bordered Frame, with an error label and an optional length counter in a row beneath it. The
 * many bindable properties only carry styling and state; OnPropertyChanged sends each changed
 * property to a matching Update method, which restyles the frame or one of the labels. An optional
 * IInputEntity<string> is kept in sync with Text, and InputEntityBindingMode picks which direction
 * values flow. The entity's validation and focus changes feed the error text, the border color and
 * the ValidationStatusChanged event. Derived classes fill FieldContent and can raise Completed
 * through SendCompleted.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Galralio.Core.Common.Inputs.Base;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Views.Controls.UiKit.Containers.Base;
using Xamarin.Forms;

namespace Galralio.Views.Controls.UiKit.Inputs.Fields.Base
{
    /// <summary>
    /// Derives from ControlContainerBase and builds its whole visual tree in the constructor, so
    /// the three private views exist before any property change is handled.
    /// </summary>
    public class HFieldBase : ControlContainerBase
    {
        /// <summary>
        /// Hosts FieldContent, and its border color is the only visual cue for focus and error
        /// state.
        /// </summary>
        private readonly Frame _container;
        /// <summary>
        /// Sits in the star-width column of the row under the frame, so it takes whatever width the
        /// counter leaves free.
        /// </summary>
        private readonly Label _errorLabel;
        /// <summary>
        /// Sits in the auto-width column, and its 8-unit left and top margin keeps it apart from a
        /// long error message.
        /// </summary>
        private readonly Label _lengthLabel;

        /// <summary>
        /// Assigning a new entity runs OnInputEntityChanged, which moves the event subscriptions
        /// from the old entity to the new one.
        /// </summary>
        public static readonly BindableProperty InputEntityProperty = BindableProperty.Create(
                nameof(InputEntity),
                typeof(IInputEntity<string>),
                typeof(HFieldBase),
                default(IInputEntity),
                BindingMode.OneWay,
                propertyChanged: OnInputEntityChanged);

        /// <summary>
        /// Governs syncing with InputEntity, not this property's own binding. OneWay only copies
        /// entity values into Text, OneWayToSource only copies Text into the entity, and Default
        /// and TwoWay (the default) do both. OneTime is in neither switch, so later changes are not
        /// copied either way.
        /// </summary>
        public static readonly BindableProperty InputEntityBindingModeProperty = BindableProperty.Create(
                nameof(InputEntityBindingMode),
                typeof(BindingMode),
                typeof(HFieldBase),
                BindingMode.TwoWay,
                BindingMode.OneWay);

        #region BindableProperties

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(
                nameof(BorderColor),
                typeof(Color),
                typeof(HFieldBase),
                Color.LightGray);

        public static readonly BindableProperty FocusedBorderColorProperty = BindableProperty.Create(
                nameof(FocusedBorderColor),
                typeof(Color),
                typeof(HFieldBase),
                Color.Black);

        public static readonly BindableProperty ErrorBorderColorProperty = BindableProperty.Create(
                nameof(ErrorBorderColor),
                typeof(Color),
                typeof(HFieldBase),
                Color.Red);

        /// <summary>
        /// Binds TwoWay by default, so typing flows back to a bound view model without an explicit
        /// mode.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(HFieldBase),
                HEntry.TextProperty.DefaultValue,
                BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
                nameof(Placeholder),
                typeof(string),
                typeof(HFieldBase),
                HEntry.PlaceholderProperty.DefaultValue);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
                nameof(TextColor),
                typeof(Color),
                typeof(HFieldBase),
                HEntry.TextColorProperty.DefaultValue);

        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(
                nameof(PlaceholderColor),
                typeof(Color),
                typeof(HFieldBase),
                HEntry.PlaceholderColorProperty.DefaultValue);

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
                nameof(FontSize),
                typeof(double),
                typeof(HFieldBase),
                HEntry.FontSizeProperty.DefaultValue);

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
                nameof(FontFamily),
                typeof(string),
                typeof(HFieldBase),
                HEntry.FontFamilyProperty.DefaultValue);

        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(
                nameof(FontAttributes),
                typeof(FontAttributes),
                typeof(HFieldBase),
                HEntry.FontAttributesProperty.DefaultValue);

        /// <summary>
        /// Has no default value, so it starts as null. It is shown only when the entity has no
        /// error message of its own, as GetErrorText decides.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(
                nameof(ErrorText),
                typeof(string),
                typeof(HFieldBase));

        public static readonly BindableProperty ErrorTextColorProperty = BindableProperty.Create(
                nameof(ErrorTextColor),
                typeof(Color),
                typeof(HFieldBase),
                Color.Red);

        public static readonly BindableProperty ErrorFontSizeProperty = BindableProperty.Create(
                nameof(ErrorFontSize),
                typeof(double),
                typeof(HFieldBase),
                12d);

        public static readonly BindableProperty ErrorFontFamilyProperty = BindableProperty.Create(
                nameof(ErrorFontFamily),
                typeof(string),
                typeof(HFieldBase),
                HEntry.FontFamilyProperty.DefaultValue);

        public static readonly BindableProperty ErrorFontAttributesProperty = BindableProperty.Create(
                nameof(ErrorFontAttributes),
                typeof(FontAttributes),
                typeof(HFieldBase),
                HEntry.FontAttributesProperty.DefaultValue);

        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(
                nameof(ReturnType),
                typeof(ReturnType),
                typeof(HFieldBase),
                HEntry.ReturnTypeProperty.DefaultValue);

        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(
                nameof(ReturnCommand),
                typeof(ICommand),
                typeof(HFieldBase),
                HEntry.ReturnCommandProperty.DefaultValue);

        public static readonly BindableProperty ReturnCommandParameterProperty = BindableProperty.Create(
                nameof(ReturnCommandParameter),
                typeof(object),
                typeof(HFieldBase),
                HEntry.ReturnCommandParameterProperty.DefaultValue);

        /// <summary>
        /// Default inner padding of the frame: left 10, top 8, right 12, bottom 8.
        /// </summary>
        public static readonly BindableProperty FieldPaddingProperty = BindableProperty.Create(
                nameof(FieldPadding),
                typeof(Thickness),
                typeof(HFieldBase),
                new Thickness(10, 8, 12, 8));

        public static readonly BindableProperty FieldBackgroundColorProperty = BindableProperty.Create(
                nameof(FieldBackgroundColor),
                typeof(Color),
                typeof(HFieldBase),
                Color.White);

        public static readonly BindableProperty FieldCornerRadiusProperty = BindableProperty.Create(
                nameof(FieldCornerRadius),
                typeof(float),
                typeof(HFieldBase),
                6f);

        /// <summary>
        /// Only controls the error label. The border can still turn ErrorBorderColor while this is
        /// false.
        /// </summary>
        public static readonly BindableProperty ShouldShowErrorTextProperty = BindableProperty.Create(
                nameof(ShouldShowErrorText),
                typeof(bool),
                typeof(HFieldBase),
                true);

        /// <summary>
        /// Only controls whether errors recolor the border. The label still shows the message when
        /// ShouldShowErrorText is true.
        /// </summary>
        public static readonly BindableProperty ShouldShowErrorStateProperty = BindableProperty.Create(
            nameof(ShouldShowErrorState),
            typeof(bool),
            typeof(HFieldBase),
            true);

        /// <summary>
        /// A negative value, such as the default -1, hides the counter even when ShowLengthCounter
        /// is true. The value is only displayed and does not cut the text.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(
            nameof(MaxLength),
            typeof(int),
            typeof(HFieldBase),
            -1);

        public static readonly BindableProperty ShowLengthCounterProperty = BindableProperty.Create(
            nameof(ShowLengthCounter),
            typeof(bool),
            typeof(HFieldBase),
            false);

        public static readonly BindableProperty LengthCounterFontSizeProperty = BindableProperty.Create(
            nameof(LengthCounterFontSize),
            typeof(double),
            typeof(HFieldBase),
            12d);

        public static readonly BindableProperty LengthCounterTextColorProperty = BindableProperty.Create(
            nameof(LengthCounterTextColor),
            typeof(Color),
            typeof(HFieldBase),
            Label.TextColorProperty.DefaultValue);

        public static readonly BindableProperty HorizontalErrorTextAlignmentProperty = BindableProperty.Create(
                nameof(HorizontalErrorTextAlignment),
                typeof(TextAlignment),
                typeof(HFieldBase),
                TextAlignment.Start);
        #endregion

        #region Properties

        public IInputEntity<string> InputEntity
        {
            get => (IInputEntity<string>)GetValue(InputEntityProperty);
            set => SetValue(InputEntityProperty, value);
        }

        public BindingMode InputEntityBindingMode
        {
            get => (BindingMode)GetValue(InputEntityBindingModeProperty);
            set => SetValue(InputEntityBindingModeProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color FocusedBorderColor
        {
            get => (Color)GetValue(FocusedBorderColorProperty);
            set => SetValue(FocusedBorderColorProperty, value);
        }

        public Color ErrorBorderColor
        {
            get => (Color)GetValue(ErrorBorderColorProperty);
            set => SetValue(ErrorBorderColorProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public Color ErrorTextColor
        {
            get => (Color)GetValue(ErrorTextColorProperty);
            set => SetValue(ErrorTextColorProperty, value);
        }

        public double ErrorFontSize
        {
            get => (double)GetValue(ErrorFontSizeProperty);
            set => SetValue(ErrorFontSizeProperty, value);
        }

        public string ErrorFontFamily
        {
            get => (string)GetValue(ErrorFontFamilyProperty);
            set => SetValue(ErrorFontFamilyProperty, value);
        }

        public FontAttributes ErrorFontAttributes
        {
            get => (FontAttributes)GetValue(ErrorFontAttributesProperty);
            set => SetValue(ErrorFontAttributesProperty, value);
        }

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        public ICommand ReturnCommand
        {
            get => (ICommand)GetValue(ReturnCommandProperty);
            set => SetValue(ReturnCommandProperty, value);
        }

        public object ReturnCommandParameter
        {
            get => GetValue(ReturnCommandParameterProperty);
            set => SetValue(ReturnCommandParameterProperty, value);
        }

        public Thickness FieldPadding
        {
            get => (Thickness)GetValue(FieldPaddingProperty);
            set => SetValue(FieldPaddingProperty, value);
        }

        public Color FieldBackgroundColor
        {
            get => (Color)GetValue(FieldBackgroundColorProperty);
            set => SetValue(FieldBackgroundColorProperty, value);
        }

        public float FieldCornerRadius
        {
            get => (float)GetValue(FieldCornerRadiusProperty);
            set => SetValue(FieldCornerRadiusProperty, value);
        }

        public bool ShouldShowErrorText
        {
            get => (bool)GetValue(ShouldShowErrorTextProperty);
            set => SetValue(ShouldShowErrorTextProperty, value);
        }

        public bool ShouldShowErrorState
        {
            get => (bool)GetValue(ShouldShowErrorStateProperty);
            set => SetValue(ShouldShowErrorStateProperty, value);
        }

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        public bool ShowLengthCounter
        {
            get => (bool)GetValue(ShowLengthCounterProperty);
            set => SetValue(ShowLengthCounterProperty, value);
        }

        public double LengthCounterFontSize
        {
            get => (double)GetValue(LengthCounterFontSizeProperty);
            set => SetValue(LengthCounterFontSizeProperty, value);
        }

        public Color LengthCounterTextColor
        {
            get => (Color)GetValue(LengthCounterTextColorProperty);
            set => SetValue(LengthCounterTextColorProperty, value);
        }

        public TextAlignment HorizontalErrorTextAlignment
        {
            get => (TextAlignment)GetValue(HorizontalErrorTextAlignmentProperty);
            set => SetValue(HorizontalErrorTextAlignmentProperty, value);
        }
        #endregion

        /// <summary>
        /// Derived classes place their actual input view here, and it ends up inside _container.
        /// </summary>
        protected View FieldContent
        {
            get => _container.Content;
            set => _container.Content = value;
        }

        /// <summary>
        /// Builds a vertical stack with 4 units of spacing: the frame on top, then a two-column
        /// grid holding the error label and the counter.
        /// </summary>
        public HFieldBase()
        {
            _container = new Frame
            {
                HasShadow = false,
                VerticalOptions = LayoutOptions.Fill,
            };

            _errorLabel = new Label();
            _lengthLabel = new Label
            {
                Margin = new Thickness(8, 8, 0, 0),
            };

            // The columns are set before the labels are added so the grid places them correctly
            // right away.
            Grid.SetColumn(_errorLabel, 0);
            Grid.SetColumn(_lengthLabel, 1);

            var stackLayout = new StackLayout
            {
                Spacing = 4,
                Children =
                {
                    _container,
                    new Grid
                    {
                        ColumnSpacing = 0,
                        ColumnDefinitions =
                        {
                            new ColumnDefinition
                            {
                                // The star column fills the width the auto column leaves, so the
                                // counter is only as wide as its text.
                                Width = GridLength.Star,
                            },
                            new ColumnDefinition
                            {
                                Width = GridLength.Auto,
                            },
                        },
                        Children =
                        {
                            _errorLabel,
                            _lengthLabel,
                        },
                    },
                },
            };

            SetInternalContent(this, stackLayout);
            // OnPropertyChanged ignores every change made while _container was still null, so
            // these calls apply the current values to the new views once.
            UpdateFieldContainer(_container);
            UpdateBorderColor(_container);
            UpdateErrorLabel(_errorLabel);
            UpdateErrorText(_errorLabel);
            UpdateLengthCounterStyle(_lengthLabel);
            UpdateLengthCounter(_lengthLabel);
            UpdateLengthColor(_lengthLabel);
        }

        /// <summary>
        /// Copies padding, background and corner radius onto the frame. It is virtual so derived
        /// fields can style the frame further.
        /// </summary>
        protected virtual void UpdateFieldContainer(Frame container)
        {
            container.Padding = FieldPadding;
            container.BackgroundColor = FieldBackgroundColor;
            container.CornerRadius = FieldCornerRadius;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // ignoring properties on custom constructor
            if (_container == null)
                return;

            // Each case refreshes only the views affected by that property, so unrelated
            // properties cause no UI work.
            switch (propertyName)
            {
                // Besides recoloring the border, forwards the new focus state so the entity sees
                // focus changes whether or not it is bound.
                case nameof(IsFocused):
                    UpdateBorderColor(_container);
                    InputEntity?.SendFocused(IsFocused);
                    break;
                case nameof(BorderColor):
                case nameof(FocusedBorderColor):
                case nameof(ErrorBorderColor):
                    UpdateBorderColor(_container);
                    break;
                // Goes through UpdateValidation rather than only the label, so the border and the
                // ValidationStatusChanged event also reflect a manually set error.
                case nameof(ErrorText):
                    UpdateValidation();
                    break;
                case nameof(ErrorTextColor):
                case nameof(ErrorFontSize):
                case nameof(ErrorFontFamily):
                case nameof(ErrorFontAttributes):
                case nameof(HorizontalErrorTextAlignment):
                    UpdateErrorLabel(_errorLabel);
                    break;
                case nameof(ShouldShowErrorState):
                    UpdateBorderColor(_container);
                    break;
                // Changes only the label's visibility and text. No ValidationStatusChanged event
                // is raised, because validity itself is unchanged.
                case nameof(ShouldShowErrorText):
                    UpdateErrorText(_errorLabel);
                    break;
                case nameof(FieldBackgroundColor):
                case nameof(FieldPadding):
                case nameof(FieldCornerRadius):
                    UpdateFieldContainer(_container);
                    break;
                // Pushes the new text to the entity first, if the mode allows it, and then
                // refreshes the counter. Echoes back from the entity stop because
                // SetTextToInputEntity skips equal values.
                case nameof(Text):
                    SetTextToInputEntity();
                    UpdateLengthCounter(_lengthLabel);
                    break;
                case nameof(MaxLength):
                case nameof(ShowLengthCounter):
                    UpdateLengthCounter(_lengthLabel);
                    break;
                case nameof(LengthCounterFontSize):
                    UpdateLengthCounterStyle(_lengthLabel);
                    break;
                case nameof(LengthCounterTextColor):
                    UpdateLengthColor(_lengthLabel);
                    break;
            }
        }

        #region EventHandlers

        /// <summary>
        /// Has no raise point of its own here; derived classes raise it through SendCompleted.
        /// </summary>
        public event EventHandler Completed;

        /// <summary>
        /// Raised each time UpdateValidation runs: on an entity validation change, an ErrorText
        /// change or an entity swap. It carries the current validity and message.
        /// </summary>
        public event EventHandler<ValidationStatusArgs> ValidationStatusChanged;

        #endregion

        protected void SendCompleted() => Completed?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Applies only the error styling properties. The message and visibility are handled
        /// separately by UpdateErrorText.
        /// </summary>
        protected virtual void UpdateErrorLabel(Label label)
        {
            label.TextColor = ErrorTextColor;
            label.FontSize = ErrorFontSize;
            label.FontFamily = ErrorFontFamily;
            label.FontAttributes = ErrorFontAttributes;
            label.HorizontalTextAlignment = HorizontalErrorTextAlignment;
        }

        /// <summary>
        /// When ShouldShowErrorText is false, the label is hidden and its text cleared, rather than
        /// keeping a stale message behind the hidden view.
        /// </summary>
        protected virtual void UpdateErrorText(Label label)
        {
            var errorText = ShouldShowErrorText ? GetErrorText() : null;

            label.IsVisible = ShouldShowErrorText;
            label.Text = errorText;
        }

        /// <summary>
        /// Virtual so derived controls can apply the color from GetBorderColor to something other
        /// than the frame's border.
        /// </summary>
        protected virtual void UpdateBorderColor(Frame container) =>
            container.BorderColor = GetBorderColor();

        /// <summary>
        /// The entity's message wins only when its result is invalid and the message is not null.
        /// Otherwise ErrorText is returned, which may itself be null. Example: entity invalid with
        /// message "Required" and ErrorText "Bad" gives "Required"; entity valid gives "Bad".
        /// </summary>
        protected virtual string GetErrorText()
        {
            if (InputEntity?.ValidationResult is { IsValid: false, ErrorMessage: { } errorMessage })
                return errorMessage;

            return ErrorText;
        }

        /// <summary>
        /// Priority is error, then focused, then normal. The error color applies only when
        /// ShouldShowErrorState is true and either some error text exists (including a manual
        /// ErrorText while the entity is valid) or the entity reports IsValidationInvalid.
        /// </summary>
        protected virtual Color GetBorderColor()
        {
            string errorText = GetErrorText();

            if (ShouldShowErrorState &&
                (!string.IsNullOrEmpty(errorText) || (InputEntity?.IsValidationInvalid ?? false)))
            {
                return ErrorBorderColor;
            }

            return IsFocused ? FocusedBorderColor : BorderColor;
        }

        /// <summary>
        /// Shows the counter only when it is enabled and MaxLength is zero or more. Example:
        /// MaxLength 20 and Text "hello" display "5 / 20"; with MaxLength 0 it shows "0 / 0" and
        /// then counts past it.
        /// </summary>
        protected virtual void UpdateLengthCounter(Label label)
        {
            if (!ShowLengthCounter || MaxLength < 0)
            {
                label.IsVisible = false;
                return;
            }

            label.IsVisible = true;
            label.Text = $"{GetCurrentLength()} / {GetMaxLength()}";
        }

        /// <summary>
        /// Applies only the counter's font size. Its color is handled by UpdateLengthColor, so each
        /// property change restyles just one aspect.
        /// </summary>
        protected virtual void UpdateLengthCounterStyle(Label label)
        {
            label.FontSize = LengthCounterFontSize;
        }

        protected virtual void UpdateLengthColor(Label label)
        {
            label.TextColor = LengthCounterTextColor;
        }

        /// <summary>
        /// Virtual so a derived control can report a limit other than MaxLength. The visibility
        /// check in UpdateLengthCounter still reads MaxLength itself.
        /// </summary>
        protected virtual int GetMaxLength()
        {
            return MaxLength;
        }

        /// <summary>
        /// Counts UTF-16 chars of Text, and null text counts as 0.
        /// </summary>
        protected virtual int GetCurrentLength()
        {
            return Text?.Length ?? 0;
        }

        /// <summary>
        /// Runs in a static context, so it casts the bindable to reach the instance. It detaches
        /// from the old entity and tells it the field is unfocused, then attaches to the new one
        /// and reports the current focus.
        /// </summary>
        private static void OnInputEntityChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (HFieldBase)bindable;

            if (oldValue is IInputEntity<string> oldInputEntity)
            {
                oldInputEntity.ValidationChanged -= control.OnInputEntityValidationChanged;
                oldInputEntity.ValueChanged -= control.OnInputEntityValueChanged;

                oldInputEntity.SendFocused(false);
            }

            if (newValue is IInputEntity<string> newInputEntity)
            {
                newInputEntity.ValidationChanged += control.OnInputEntityValidationChanged;
                newInputEntity.ValueChanged += control.OnInputEntityValueChanged;

                newInputEntity.SendFocused(control.IsFocused);

                // Copies the entity's value into Text in every mode except OneWayToSource,
                // including OneTime. The resulting Text change reaches SetTextToInputEntity, which
                // returns early because the values already match.
                if (control.InputEntityBindingMode != BindingMode.OneWayToSource)
                    control.Text = newInputEntity.Value;
            }

            // Runs even when the new value is null, so an error or border state taken from the old
            // entity is cleared at once.
            control.UpdateValidation();
        }

        private void OnInputEntityValidationChanged(object sender, EventArgs e) =>
            UpdateValidation();

        /// <summary>
        /// Refreshes the label before the border and raises the event last, so handlers see the UI
        /// already updated.
        /// </summary>
        private void UpdateValidation()
        {
            UpdateErrorText(_errorLabel);
            UpdateBorderColor(_container);

            OnValidationStatusChanged();
        }

        /// <summary>
        /// Applies entity value changes to Text only in modes that read from the entity.
        /// OneWayToSource and OneTime ignore them.
        /// </summary>
        private void OnInputEntityValueChanged(object sender, InputEntityValueChangedEventArgs<string> e)
        {
            switch (InputEntityBindingMode)
            {
                case BindingMode.Default or BindingMode.TwoWay or BindingMode.OneWay:
                    Text = e.NewValue;
                    break;
            }
        }

        /// <summary>
        /// The equality check breaks the loop between Text changes and entity ValueChanged events.
        /// Without it, each echo would write the same value back to the entity again.
        /// </summary>
        private void SetTextToInputEntity()
        {
            if (InputEntity is null || InputEntity.Value == Text)
                return;

            switch (InputEntityBindingMode)
            {
                case BindingMode.Default or BindingMode.TwoWay or BindingMode.OneWayToSource:
                    InputEntity.Value = Text;
                    break;
            }
        }

        /// <summary>
        /// Uses the entity's validation result when both the entity and its result are non-null.
        /// Otherwise the field counts as valid exactly when ErrorText is null or empty.
        /// </summary>
        private bool GetIsValid() => InputEntity?.ValidationResult?.IsValid ?? string.IsNullOrEmpty(ErrorText);

        /// <summary>
        /// Virtual so derived controls can add behavior on validation changes. Overrides that skip
        /// the base call will stop the ValidationStatusChanged event.
        /// </summary>
        protected virtual void OnValidationStatusChanged()
        {
            ValidationStatusChanged?.Invoke(this, new ValidationStatusArgs(GetIsValid(), GetErrorText()));
        }
    }
}
