/*
 * Checks a required integer. Empty input is handled by the base; otherwise the text is reduced by
 * GetDigitsOnly, parsed and must lie between MinValue and MaxValue inclusive. The error ids are
 * public constants, and the format strings receive the violated bound as {0}.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class IntValidator : NullOrEmptyValidator<string>
    {
        public const string ValueLessErrorId = "value_is_less_than_min";
        public const string ValueGreaterErrorId = "value_is_greater_than_max";

        public int MinValue { get; }

        public int MaxValue { get; }

        public string LessErrorFormat { get; }

        public string GreaterErrorFormat { get; }

        public IntValidator(int minValue = 0, int maxValue = int.MaxValue,
            string lessErrorFormat = null, string greaterErrorFormat = null 
            )
        {
            MinValue = minValue;
            MaxValue = maxValue;

            LessErrorFormat = lessErrorFormat ?? "Значение не может быть меньше {0}";
            GreaterErrorFormat = greaterErrorFormat ?? "Значение не может быть больше {0}";
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            // Text that does not parse is reported as below the minimum. Example: with min 1 and
            // max 100, text whose digits are "250" gets the greater-than message with 100 filled
            // in.
            if(!int.TryParse(value?.GetDigitsOnly(), out var number) || number < MinValue)
            {
                return ValidationResult.Invalid(string.Format(LessErrorFormat, MinValue), ValueLessErrorId);
            }
            else if(number > MaxValue)
            {
                return ValidationResult.Invalid(string.Format(GreaterErrorFormat, MaxValue), ValueGreaterErrorId);
            }

            return ValidationResult.Valid();
        }
    }
}
