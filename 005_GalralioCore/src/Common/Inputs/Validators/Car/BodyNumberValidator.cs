/*
 * Validates a vehicle body number with three ordered checks: a dash at the end, the allowed
 * characters, then a length of 8 to 17. It returns the first failure with that check's own error
 * id, and VinOrBodyNumberValidator uses these ids to tell which check failed. The message texts
 * are settable, and LengthError takes the minimum and maximum as {0} and {1}.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using System.Text.RegularExpressions;

namespace Galralio.Core.Common.Inputs.Validators.Car
{
    // https://ru.wikipedia.org/wiki/Идентификационный_номер_кузова
    public class BodyNumberValidator : NullOrEmptyValidator<string>
    {
        /// <summary>
        /// The first and last characters may be anything except a dash. The middle allows only
        /// uppercase A–Z, digits and dashes, so at least three characters are needed to match.
        /// </summary>
        private static readonly Regex Pattern =
            new Regex(@"^[^-][A-Z0-9-]+[^-]$");

        private const string Tag = "body_number_";
        public const int BodyNumberMinLength = 8;
        public const int BodyNumberMaxLength = 17;
        public const string FormatErrorId = Tag + "format";
        public const string DashEndErrorId = Tag + "dash_end";
        public const string LengthErrorId = Tag + "length";

        private string _dashEndError = "Номер кузова не может заканчиваться знаком «-»";
        public string FormatError
        {
            get => _formatError;
            set => this.SetPropertyAndInvalidate(ref _formatError, value);
        }

        private string _formatError = "Номер кузова может содержать только буквы, цифры или дефис";

        public string DashEndError
        {
            get => _dashEndError;
            set => this.SetPropertyAndInvalidate(ref _dashEndError, value);
        }

        private string _lengthError = "Номер кузова – от {0} до {1} символов";

        public string LengthError
        {
            get => _lengthError;
            set => this.SetPropertyAndInvalidate(ref _lengthError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            // Trailing whitespace is trimmed for this check only, so "AB12-  " gets the dash-end
            // error rather than the format error.
            if(value.TrimEnd().EndsWith('-'))
                return ValidationResult.Invalid(DashEndError, DashEndErrorId);

            if (!Pattern.IsMatch(value))
                return ValidationResult.Invalid(FormatError, FormatErrorId);

            // Length is measured on the untrimmed value; "AB12-345" has 8 characters and passes.
            if(value.Length < BodyNumberMinLength || value.Length > BodyNumberMaxLength)
                return ValidationResult.Invalid(string.Format(LengthError, BodyNumberMinLength, BodyNumberMaxLength), LengthErrorId);

            return ValidationResult.Valid();
        }
    }
}
