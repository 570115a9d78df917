/*
 * Combines the validation state of a set of inputs into IsValid and three Has flags for a whole
 * form. It subscribes to each input's ValidationChanged event. When the collection is observable,
 * it also handles add, remove and replace notifications, recomputing the aggregate after each. The
 * form-wide RequestValidation and ResetValidation drive every input and suppress per-input
 * recomputation until all of them are done. A change of IsValid is reported through both the
 * constructor delegate and the ValidationChanged event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Galralio.Core.Common.Mvvm;
using System.Runtime.CompilerServices;
using Galralio.Core.Common.Inputs.Base;

namespace Galralio.Core.Common.Inputs
{
	public class InputForm : BindableBase
	{
		public delegate void ValidationChangedDelegate(InputForm input, bool isValid);

		private bool                    _hasInvalids;
		private bool                    _hasUnknowns;
		private bool                    _hasValids;
		private ICollection<IInputEntity> _inputs;
		private bool                    _isValid;

		private readonly ValidationChangedDelegate _validationChangedHandler;
		private          bool                      _skipInputValidationChanged;

		public InputForm(ValidationChangedDelegate validationChangedHandler = null)
		{
			_validationChangedHandler = validationChangedHandler;
			Inputs                    = new ObservableCollection<IInputEntity>();
		}

		/// <summary>
		/// The cast selects the delegate overload. The array then replaces the default collection,
		/// and because an array raises no collection notifications, only the per-element
		/// ValidationChanged subscriptions apply.
		/// </summary>
		public InputForm(params IInputEntity[] entities) : this((ValidationChangedDelegate)null)
		{
			Inputs = entities;
		}

		public bool HasValids
		{
			get => _hasValids;
			private set => SetProperty(ref _hasValids, value);
		}

		public bool HasInvalids
		{
			get => _hasInvalids;
			private set => SetProperty(ref _hasInvalids, value);
		}

		public bool HasUnknowns
		{
			get => _hasUnknowns;
			private set => SetProperty(ref _hasUnknowns, value);
		}

		public bool IsValid
		{
			get => _isValid;
			private set
			{
				if (!SetProperty(ref _isValid, value))
					return;

				// Only a real change of IsValid reaches the delegate and the event, while the Has
				// flags report through PropertyChanged alone.
				_validationChangedHandler?.Invoke(this, value);
				ValidationChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler ValidationChanged;

		#region Inputs

		public ICollection<IInputEntity> Inputs
		{
			get => _inputs;
			set
			{
				// The collection-level handler is moved before the equality check, so assigning
				// the same collection again leaves one subscription. Per-item handlers are moved
				// only when the collection really changes.
				if (_inputs is INotifyCollectionChanged oldCollection)
					oldCollection.CollectionChanged -= OnInputsCollectionChanged;

				if (value is INotifyCollectionChanged newCollection)
					newCollection.CollectionChanged += OnInputsCollectionChanged;

				var oldInputs = _inputs;

				if (!SetProperty(ref _inputs, value))
					return;

				UnsubscribeInputs(oldInputs);
				SubscribeInputs(value);
				OnInputsChanged();
			}
		}

		private void OnInputsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					SubscribeInputs(e.NewItems.OfType<IInputEntity>());
					break;
				case NotifyCollectionChangedAction.Remove:
					UnsubscribeInputs(e.OldItems.OfType<IInputEntity>());
					break;
				case NotifyCollectionChangedAction.Replace:
					UnsubscribeInputs(e.OldItems.OfType<IInputEntity>());
					SubscribeInputs(e.NewItems.OfType<IInputEntity>());
					break;
				// OldItems may be null on Reset, hence the null-conditional.
				case NotifyCollectionChangedAction.Reset:
					UnsubscribeInputs(e.OldItems?.OfType<IInputEntity>());
					break;
			}

			OnInputsChanged();
		}

		private void SubscribeInputs(IEnumerable<IInputEntity> inputs)
		{
			if (inputs is null)
				return;

			foreach (var input in inputs)
				input.ValidationChanged += OnInputValidationChanged;
		}

		private void UnsubscribeInputs(IEnumerable<IInputEntity> inputs)
		{
			if (inputs is null)
				return;

			foreach (var input in inputs)
				input.ValidationChanged -= OnInputValidationChanged;
		}

		#endregion

		#region Validation

		private void OnInputValidationChanged(object sender, EventArgs e)
		{
			// This flag is set during form-wide requests so that the aggregate is computed once
			// after the loop instead of once per input.
			if (!_skipInputValidationChanged)
				OnInputsChanged();
		}

		private void OnInputsChanged()
		{
			UpdateValidation();
		}

		private void UpdateValidation()
		{
			// A null or empty set counts as valid, with no valids, invalids or unknowns.
			if (Inputs == null || !Inputs.Any())
			{
				IsValid     = true;
				HasValids   = false;
				HasInvalids = false;
				HasUnknowns = false;
			}
			else
			{
				// An input with no result is not valid, so any unknown makes the form invalid. For
				// example, one valid and one unknown input give IsValid false, HasValids true,
				// HasUnknowns true and HasInvalids false.
				IsValid     = Inputs.All(i => i.IsValidationValid);
				HasValids   = Inputs.Any(i => i.IsValidationValid);
				HasInvalids = Inputs.Any(i => i.IsValidationInvalid);
				HasUnknowns = Inputs.Any(i => i.IsValidationUnknown);
			}
		}

		public void RequestValidation()
		{
			_skipInputValidationChanged = true;
			foreach (var input in Inputs)
				input.RequestValidation();
			_skipInputValidationChanged = false;

			OnInputsChanged();
		}

		public void ResetValidation()
		{
			_skipInputValidationChanged = true;
			foreach (var input in Inputs)
				input.ResetValidation();
			_skipInputValidationChanged = false;

			OnInputsChanged();
		}

		/// <summary>
		/// Runs the validators directly without storing results or raising events. An input without
		/// a validator yields null and fails, and an empty set returns true.
		/// </summary>
		public bool Validate() => Inputs.All(i => i.Validate()?.IsValid == true);

		#endregion
	}
}
