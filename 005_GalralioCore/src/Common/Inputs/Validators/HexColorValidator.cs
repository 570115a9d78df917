/*
 * Accepts text that starts with "#" and whose GetLatinsAndDigits result is 6 or 8 characters long.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class HexColorValidator : NullOrEmptyValidator<string>
    {
        public override ValidationResult ValidateNullSafe(string value)
        {
            if (value == null ||!value.StartsWith('#') || !IsValidHexColor(value))
                return ValidationResult.Invalid("Введите значение в формате '#FFFFFF' или '#00FFFFFF'");

            return ValidationResult.Valid();
        }

        private bool IsValidHexColor(string value)
        {
            int len = value.GetLatinsAndDigits().Length;
            // Equivalent to len == 6 || len == 8: "#FFAA00" gives 6 and passes, while "#FFF" gives
            // 3 and fails.
            return !(len != 6 && !(len == 8));
        }
    }
}
