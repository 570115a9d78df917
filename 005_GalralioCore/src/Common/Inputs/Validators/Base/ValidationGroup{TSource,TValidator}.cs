/*
 * Ordered collection of validators that checks a source value by first projecting it through a
 * selector. Each validator then runs in order, and the group stops at the first failure. That
 * failure, or Valid, goes to the optional callback and is returned. The group subscribes to each
 * added validator's Invalidated event and raises its own in response. It also raises Invalidated
 * after every collection change, so its owner can revalidate when the rules change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Galralio.Core.Common.Inputs.Validators.Base
{
    public class ValidationGroup<TSource,TValidator> : ObservableCollection<IValidator<TValidator>>, IValidator<TSource>
    {
        /// <summary>
        /// The selector is called on every Validate, so it must be set.
        /// </summary>
        public ValidationGroup(SelectorDelegate selector, ValidationChangedDelegate onValidated = null)
        {
            _selector = selector;
            _onValidated = onValidated;
        }

        public delegate TValidator SelectorDelegate(TSource source);
        public delegate void ValidationChangedDelegate(ValidationGroup<TSource,TValidator> group, ValidationResult result);

        private readonly ValidationChangedDelegate _onValidated;
        private readonly SelectorDelegate _selector;

        public event EventHandler Invalidated;

        public ValidationResult Validate(TSource value)
        {
            // An empty group returns Valid.
            var validationResult = ValidationResult.Valid();
            var valueToValidate = _selector(value);
            // With validators A (valid), B (invalid) and C, B's result is returned and C never
            // runs.
            foreach (var input in Items)
            {
                var result = input.Validate(valueToValidate);
                if (result.IsValid)
                    continue;
                validationResult = result;
                break;
            }

            // Runs after every call, whether the result is valid or invalid.
            _onValidated?.Invoke(this, validationResult);

            return validationResult;
        }

        private void OnValidatorInvalidated(object sender, EventArgs e)
        {
            OnInvalidated();
        }

        protected virtual void OnInvalidated()
        {
            Invalidated?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The base call raises CollectionChanged first. Subscriptions are then adjusted to
            // match the added or removed items.
            base.OnCollectionChanged(e);

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    SubscribeInputs(e.NewItems?.OfType<IValidator<TValidator>>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    UnsubscribeInputs(e.OldItems?.OfType<IValidator<TValidator>>());
                    break;
                case NotifyCollectionChangedAction.Replace:
                    UnsubscribeInputs(e.OldItems?.OfType<IValidator<TValidator>>());
                    SubscribeInputs(e.NewItems?.OfType<IValidator<TValidator>>());
                    break;
                case NotifyCollectionChangedAction.Reset:
                    UnsubscribeInputs(e.OldItems?.OfType<IValidator<TValidator>>());
                    break;
            }

            // Raised for every change, including moves, which alter the order that decides which
            // failure comes first.
            OnInvalidated();
        }

        private void SubscribeInputs(IEnumerable<IValidator<TValidator>> inputs)
        {
            if (inputs == null)
                return;

            foreach (var input in inputs)
                input.Invalidated += OnValidatorInvalidated;
        }

        private void UnsubscribeInputs(IEnumerable<IValidator<TValidator>> inputs)
        {
            if (inputs == null)
                return;

            foreach (var input in inputs)
                input.Invalidated -= OnValidatorInvalidated;
        }

        /// <summary>
        /// Items are added one at a time, so adding three validators raises three change events and
        /// three Invalidated events.
        /// </summary>
        public virtual void AddRange(IEnumerable<IValidator<TValidator>> validators)
        {
            foreach (var validator in validators)
                Add(validator);
        }
    }
}
