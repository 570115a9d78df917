/*
 * Checks a registration number, which must consist only of uppercase Latin letters and digits and
 * have 8 or 9 characters. The format check runs first, so lowercase input of any length gets the
 * format error. The error ids are public constants that VinOrRegNumberValidator switches on.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using System.Text.RegularExpressions;

namespace Galralio.Core.Common.Inputs.Validators.Car
{
    public class RegNumberValidator : NullOrEmptyValidator<string>
    {
        /// <summary>
        /// The match is case-sensitive and allows no spaces or dashes.
        /// </summary>
        private static readonly Regex Pattern =
            new Regex(@"^[A-Z0-9]+$");

        private const string Tag = "reg_number_";
        public const int RegNumberMinLength = 8;
        public const int RegNumberMaxLength = 9;
        public const string FormatErrorId = Tag + "format";
        public const string LengthErrorId = Tag + "length";

        private string _formatError = "Госномер может содержать только буквы и цифры";

        public string FormatError
        {
            get => _formatError;
            set => this.SetPropertyAndInvalidate(ref _formatError, value);
        }

        private string _lengthError = "Госномер – {0} или {1} символов";

        public string LengthError
        {
            get => _lengthError;
            set => this.SetPropertyAndInvalidate(ref _lengthError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            if (!Pattern.IsMatch(value))
                return ValidationResult.Invalid(FormatError, FormatErrorId);

            // LengthError receives the minimum and maximum as {0} and {1}; "AB123456" has 8
            // characters and passes.
            if(value.Length < RegNumberMinLength || value.Length > RegNumberMaxLength)
                return ValidationResult.Invalid(string.Format(LengthError, RegNumberMinLength, RegNumberMaxLength), LengthErrorId);

            return ValidationResult.Valid();
        }
    }
}
