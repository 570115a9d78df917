/*
 * Base for validators that announce rule changes through Invalidated so their holders can run
 * validation again. SetPropertyAndInvalidate assigns a field, runs an optional callback, then
 * raises the event, and does all of this only on a real change. Child validators registered here
 * have their events passed on as this validator's own.
 */
using System;
using System.Collections.Generic;

namespace Galralio.Core.Common.Inputs.Validators.Base
{
    public abstract class ValidatorBase<T>: IValidator<T>
    {
        public abstract ValidationResult Validate(T value);

        public event EventHandler Invalidated;
        
        protected void Invalidate()
        {
            Invalidated?.Invoke(this, EventArgs.Empty);
        }
        
        protected virtual bool SetPropertyAndInvalidate<TValue>(ref TValue storage, TValue value, Action onChanged = null)
        {
            // Equal values return false without running the callback or raising Invalidated.
            if (EqualityComparer<TValue>.Default.Equals(storage, value))
                return false;

            storage = value;
            // The callback runs before Invalidated, so derived state is up to date when listeners
            // revalidate.
            onChanged?.Invoke();
            Invalidate();
            return true;
        }

        protected virtual void RegisterChildValidator<TValue>(IValidator<TValue> validator)
        {
            // Each registration adds the handler once more, so call Unregister once per Register.
            validator.Invalidated += OnChildValidatorInvalidated;
        }

        protected virtual void UnregisterChildValidator<TValue>(IValidator<TValue> validator)
        {
            validator.Invalidated -= OnChildValidatorInvalidated;
        }

        protected ValidationResult HandleValidationResult(bool value, string errorMessage = null, string errorId = null)
        {
            // True gives Valid. False gives Invalid with the given message and id.
            return value
                ? ValidationResult.Valid()
                : ValidationResult.Invalid(errorMessage, errorId);
        }

        private void OnChildValidatorInvalidated(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
