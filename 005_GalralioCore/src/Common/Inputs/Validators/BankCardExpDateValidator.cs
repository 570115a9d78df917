/*
 * Parses a card expiry in MMyy form and accepts it only if it falls on or after a fixed cutoff
 * built inside the method. Blank or whitespace input gets the fill-in message with ErrorId.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Extensions;
using System;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class BankCardExpDateValidator : NullOrEmptyValidator<string>
    {
        public const string ErrorId = "BankCardExpDateValidator";
        public override ValidationResult ValidateNullSafe(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                DateTime? date = value.ToDateTimeFromMMyy();
                DateTime limit = new DateTime(2022, 02, 01);

                // If parsing yields null, the lifted >= comparison is false, so unparseable text
                // is reported as a wrong date.
                return HandleValidationResult(date >= limit, "Проверьте дату");
            }
            else
            {
                return ValidationResult.Invalid("Заполните поле", ErrorId);
            }
        }
    }
}
