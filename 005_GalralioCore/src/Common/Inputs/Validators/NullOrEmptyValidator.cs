/*
 * Base class for most of these validators. Validate itself handles null, and the empty string when
 * T is string, and passes everything else to ValidateNullSafe, which subclasses override. With
 * ValidateNullOrEmpty set to false, missing input is valid, which makes the field optional.
 */
using Galralio.Core.Common.Inputs.Validators.Base;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class NullOrEmptyValidator<T> : ValidatorBase<T>
    {
        private string _nullOrEmptyError = "Заполните поле";

        private bool _validateNullOrEmpty = true;

        private const string Tag = "null_or_empty_";
        public const string NullOrEmptyErrorId = Tag + "null_or_empty";

        public bool ValidateNullOrEmpty
        {
            get => _validateNullOrEmpty;
            set => this.SetPropertyAndInvalidate(ref _validateNullOrEmpty, value);
        }

        public string NullOrEmptyError
        {
            get => _nullOrEmptyError;
            set => this.SetPropertyAndInvalidate(ref _nullOrEmptyError, value);
        }

        public override ValidationResult Validate(T value)
        {
            // Only null and the empty string are caught here. Whitespace-only text goes on to
            // ValidateNullSafe, and for a non-string T only null is caught.
            if (value is null || value is string str && string.IsNullOrEmpty(str))
            {
                if (ValidateNullOrEmpty == false)
                    return ValidationResult.Valid();

                return ValidationResult.Invalid(NullOrEmptyError, NullOrEmptyErrorId);
            }
            else
            {
                return ValidateNullSafe(value);
            }
        }

        /// <summary>
        /// When reached through Validate, overrides can assume a non-null value, and for strings a
        /// non-empty one.
        /// </summary>
        public virtual ValidationResult ValidateNullSafe(T value)
        {
            return ValidationResult.Valid();
        }
    }
}
