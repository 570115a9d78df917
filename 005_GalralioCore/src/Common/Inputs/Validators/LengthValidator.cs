/*
 * Enforces optional minimum and maximum character counts, and a null bound is not checked. The
 * minimum is checked first, and each message receives its bound as {0}, with no error id.
 */
using Galralio.Core.Common.Inputs.Validators.Base;


namespace Galralio.Core.Common.Inputs.Validators
{
    public class LengthValidator : NullOrEmptyValidator<string>
    {
        private int? _maxLength;
        private int? _minLength;


        private string _maxLengthError = "Максимальное число символов - {0}";
        private string _minLengthError = "Минимальное число символов - {0}";
        public int? MinLength
        {
            get => _minLength;
            set => this.SetPropertyAndInvalidate(ref _minLength, value);
        }

        public int? MaxLength
        {
            get => _maxLength;
            set => this.SetPropertyAndInvalidate(ref _maxLength, value);
        }

        public string MinLengthError
        {
            get => _minLengthError;
            set => this.SetPropertyAndInvalidate(ref _minLengthError, value);
        }

        public string MaxLengthError
        {
            get => _maxLengthError;
            set => this.SetPropertyAndInvalidate(ref _maxLengthError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            // Length counts UTF-16 chars, spaces included; with MinLength 3, "ab" fails and the
            // message reports 3.
            if (MinLength != null && value.Length < MinLength) 
                return ValidationResult.Invalid(string.Format(MinLengthError, MinLength));

            // With MaxLength 5, "abcdef" (6 characters) fails and a value of exactly 5 passes.
            if (MaxLength != null && value.Length > MaxLength)
                return ValidationResult.Invalid(string.Format(MaxLengthError, MaxLength));

            return ValidationResult.Valid();
        }
    }
}
