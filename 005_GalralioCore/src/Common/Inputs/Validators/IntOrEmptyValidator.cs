/*
 * Checks an integer range for an optional field. Null or empty input is valid; any other text is
 * reduced by GetDigitsOnly, parsed and compared with MinValue and MaxValue. Unlike IntValidator,
 * this class overrides Validate directly, so it never produces a null-or-empty error.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class IntOrEmptyValidator : ValidatorBase<string>
    {
        public int MinValue { get; }

        public int MaxValue { get; }

        public string LessErrorFormat { get; }

        public string GreaterErrorFormat { get; }

        public IntOrEmptyValidator(int minValue = 0, int maxValue = int.MaxValue,
            string lessErrorFormat = null, string greaterErrorFormat = null)
        {
            MinValue = minValue;
            MaxValue = maxValue;

            LessErrorFormat = lessErrorFormat ?? "Значение не может быть меньше {0}";
            GreaterErrorFormat = greaterErrorFormat ?? "Значение не может быть больше {0}";
        }

        public override ValidationResult Validate(string value)
        {
            if (string.IsNullOrEmpty(value))
                return ValidationResult.Valid();

            // A parse failure, including a digit string too large for int, is reported with the
            // less-than-minimum message. For example, "99999999999" fails to parse and gets that
            // message.
            if(!int.TryParse(value?.GetDigitsOnly(), out var number) || number < MinValue)
            {
                return ValidationResult.Invalid(string.Format(LessErrorFormat, MinValue), "value_is_less_than_min");
            }
            else if(number > MaxValue)
            {
                // Both bounds are inclusive: with MaxValue 100, "100" passes and "101" fails.
                return ValidationResult.Invalid(string.Format(GreaterErrorFormat, MaxValue), "value_is_greater_than_max");
            }

            return ValidationResult.Valid();
        }
    }
}
