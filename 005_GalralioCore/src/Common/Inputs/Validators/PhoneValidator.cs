/*
 * Checks a phone number, which must begin with "+7" and contain exactly PhoneLength digits, 11 by
 * default, counted anywhere in the text. Formatting characters are ignored by the count, and the
 * two messages carry no error id.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using System.Linq;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class PhoneValidator : NullOrEmptyValidator<string>
    {
        public const int DefaultPhoneLength = 11;
        public const string PhonePrefix = "+7";
        public const string PhonePrefixAdditional = "+7 (";
        
        private string _lengthError = "Номер телефона – {0} цифр";

        private int _phoneLength = DefaultPhoneLength;
        public int PhoneLength
        {
            get => _phoneLength;
            set => this.SetPropertyAndInvalidate(ref _phoneLength, value);
        }
        private string _prefixError = "Номер должен начинаться с +7";
        public string PrefixError
        {
            get => _prefixError;
            set => this.SetPropertyAndInvalidate(ref _prefixError, value);
        }

        public string LengthError
        {
            get => _lengthError;
            set => this.SetPropertyAndInvalidate(ref _lengthError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            if(!value.StartsWith(PhonePrefix))
                return ValidationResult.Invalid(PrefixError);

            // The 7 in the prefix is counted: "+7 (123) 456-78-90" has 11 digits and passes.
            var digitsLength = value.Where(c => char.IsDigit(c)).ToArray().Length;
            
            // Changing PhoneLength changes both this check and the {0} in LengthError.
            if(digitsLength != PhoneLength)
                return ValidationResult.Invalid(string.Format(LengthError, PhoneLength));

            return ValidationResult.Valid();
        }
    }
}
