/*
 * Requires at least four digits and allows no characters other than digits and spaces.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using System.Linq;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class DorviraIdValidator : NullOrEmptyValidator<string>
    {
        private const int MinLengthDorviraId = 4;

        public override ValidationResult ValidateNullSafe(string value)
        {
            // Only digits are counted here; "12 34" has four and passes.
            var lengthValidValue = value.Where(char.IsDigit).ToArray();

            if (lengthValidValue.Length < MinLengthDorviraId)
                return ValidationResult.Invalid("Значение должно быть больше 1000");

            // Removing spaces and comparing lengths detects any other character: "12a34" has 5
            // characters but only 4 digits.
            if (value.Replace(" ","").Length != lengthValidValue.Length)
                return ValidationResult.Invalid("Dorvira Id должен содержать только цифры");

            return ValidationResult.Valid();
        }
    }
}
