/*
 * Accepts a VIN only if it is made of uppercase Latin letters and digits and is exactly 17
 * characters long. Characters are checked before length, so a 17-character value with a dash gets
 * the format error. The combined VIN validators compare against the public error ids.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using System.Text.RegularExpressions;

namespace Galralio.Core.Common.Inputs.Validators.Car
{
    // https://ru.wikipedia.org/wiki/Vehicle_Identification_Number
    public class VinNumberValidator : NullOrEmptyValidator<string>
    {
        private static readonly Regex Pattern =
            new Regex(@"^[A-Z0-9]+$");

        private const string Tag = "vin_number_";
        public const int VinNumberLength = 17;
        public const string FormatErrorId = Tag + "format";
        public const string LengthErrorId = Tag + "length";

        private string _formatError = "VIN может содержать только буквы и цифры";

        public string FormatError
        {
            get => _formatError;
            set => this.SetPropertyAndInvalidate(ref _formatError, value);
        }

        private string _lengthError = "VIN – {0} символов";

        public string LengthError
        {
            get => _lengthError;
            set => this.SetPropertyAndInvalidate(ref _lengthError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            if (!Pattern.IsMatch(value))
                return ValidationResult.Invalid(FormatError, FormatErrorId);

            // Any length other than 17 fails, with 17 passed to LengthError as {0}.
            if (value.Length != VinNumberLength)
                return ValidationResult.Invalid(string.Format(LengthError, VinNumberLength), LengthErrorId);

            return ValidationResult.Valid();
        }
    }
}
