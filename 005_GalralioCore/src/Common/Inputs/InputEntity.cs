/*
 * Holds one input value with an optional validator and publishes a validation result whose timing
 * depends on focus and on two trigger settings. Changes to the value, validator, trigger or focus
 * all lead into UpdateValidation. Depending on the state, it stores the validator's result, clears
 * it, or does nothing under the Manually trigger. Errors stay hidden until the input has been
 * focused at least once. While it is focused, a result is shown only when it is valid or the same
 * instance as before. Each change of ValidationResult raises PropertyChanged for the derived flags
 * that flipped and raises ValidationChanged, which an owning form listens to.
 */
using System;
using System.Runtime.CompilerServices;
using Galralio.Core.Common.Inputs.Base;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Common.Mvvm;

namespace Galralio.Core.Common.Inputs
{
	public class InputEntity<T> : BindableBase, IInputEntity<T>
	{
		private bool _focused;

		private ValidationResetTrigger _validationResetTrigger;
		private ValidationResult       _validationResult;
		private ValidationTrigger      _validationTrigger;

		private IValidator<T> _validator;

		private T _value;

		private readonly ValueChangedDelegate _valueChangedHandler;
		private          bool                 _wasFocused;

		public InputEntity(ValueChangedDelegate valueChangedHandler = null)
		{
			_valueChangedHandler = valueChangedHandler;
		}

		public InputEntity(IValidator<T> validator, ValueChangedDelegate valueChangedHandler = null)
			: this(valueChangedHandler)
		{
			Validator = validator;
		}

		public IValidator<T> Validator
		{
			get => _validator;
			set
			{
				// The handler moves from the old validator to the new one before the equality
				// check, so assigning the same instance again unsubscribes and resubscribes it,
				// leaving exactly one subscription.
				if (_validator != null)
					_validator.Invalidated -= OnValidatorInvalidated;

				if (null != value)
					value.Invalidated += OnValidatorInvalidated;

				if (!SetProperty(ref _validator, value))
					return;

				UpdateValidation();
			}
		}

		public event EventHandler ValidationChanged;
		public event EventHandler<InputEntityValueChangedEventArgs<T>> ValueChanged;

		public delegate void ValueChangedDelegate(InputEntity<T> input, T oldValue, T newValue);

		#region Value

		public virtual T Value
		{
			get => _value;
			set
			{
				T oldValue = _value;

				if (!SetProperty(ref _value, value))
					return;

				// The constructor delegate runs before the ValueChanged event, and both run before
				// validation, so handlers still see the previous ValidationResult.
				_valueChangedHandler?.Invoke(this, oldValue, value);
				ValueChanged?.Invoke(this, new InputEntityValueChangedEventArgs<T>(oldValue, value));

				// With the TextChanged reset trigger, every edit clears the result instead of
				// validating it.
				if (ValidationResetTrigger == ValidationResetTrigger.TextChanged)
					ResetValidation();
				else
					UpdateValidation();
			}
		}

		#endregion

		#region Validation

		public bool IsValidationValid => ValidationResult?.IsValid == true;
		public bool IsValidationInvalid => ValidationResult?.IsValid == false;
		public bool IsValidationUnknown => ValidationResult == null;

		public ValidationResult ValidationResult
		{
			get => _validationResult;
			private set
			{
				// The flags are captured first so that only those that flip raise PropertyChanged:
				// going from null to an invalid result flips IsValidationInvalid and
				// IsValidationUnknown but not IsValidationValid.
				bool oldIsValid   = IsValidationValid;
				bool oldIsInvalid = IsValidationInvalid;
				bool oldIsUnknown = IsValidationUnknown;

				if (!SetProperty(ref _validationResult, value))
					return;

				if (oldIsValid != IsValidationValid)
					RaisePropertyChanged(nameof(IsValidationValid));

				if (oldIsInvalid != IsValidationInvalid)
					RaisePropertyChanged(nameof(IsValidationInvalid));

				if (oldIsUnknown != IsValidationUnknown)
					RaisePropertyChanged(nameof(IsValidationUnknown));

				ValidationChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public ValidationTrigger ValidationTrigger
		{
			get => _validationTrigger;
			set
			{
				if (!SetProperty(ref _validationTrigger, value))
					return;

				UpdateValidation();
			}
		}

		public ValidationResetTrigger ValidationResetTrigger
		{
			get => _validationResetTrigger;
			set
			{
				if (!SetProperty(ref _validationResetTrigger, value))
					return;

				// Switching to the Focused reset trigger while the input is focused clears the
				// result at once, matching what SendFocused does when focus is gained.
				if (_focused && value == ValidationResetTrigger.Focused)
					ResetValidation();
			}
		}

		private void OnValidatorInvalidated(object sender, EventArgs e)
		{
			UpdateValidation();
		}

		private void UpdateValidation(bool force = false)
		{
			if (!force && ValidationTrigger == ValidationTrigger.Manually)
				return;

			if (Validator == null)
			{
				ResetValidation();
				return;
			}

			ValidationResult res = Validate();

			// When not forced, the result is hidden if the input was never focused, or if it is
			// focused and the new result is a different reference that is not valid. For example,
			// while the user types in a focused field an invalid result is cleared, and when focus
			// is lost SendFocused reruns this and the invalid result is stored.
			if (!force && (!_wasFocused || (_focused && ValidationResult != res && res?.IsValid != true)))
			{
				//hiding error until input lost the focus or changed
				ResetValidation();
			}
			else
			{
				ValidationResult = res;
			}
		}

		public void SendFocused(bool focused)
		{
			bool wasChanged = _focused != focused;

			// _wasFocused is never set back to false, so once the input has been focused, errors
			// may show.
			if (focused)
				_wasFocused = true;

			_focused = focused;

			if (wasChanged && focused && ValidationResetTrigger == ValidationResetTrigger.Focused)
			{
				ResetValidation();
				return;
			}

			// Calls that repeat the current focus state change nothing.
			if (wasChanged)
				UpdateValidation();
		}

		/// <summary>
		/// Forcing bypasses both the Manually trigger and the focus-based hiding.
		/// </summary>
		public void RequestValidation() => UpdateValidation(true);

		public void ResetValidation() => ValidationResult = null;

		public void SetValidation(ValidationResult validation)
		{
			ValidationResult = validation;
		}

		public ValidationResult Validate()
		{
			// Returns null when there is no validator and does not store the result.
			return Validator?.Validate(Value);
		}

		#endregion
	}
}
