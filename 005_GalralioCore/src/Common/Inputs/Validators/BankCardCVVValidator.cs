/*
 * Checks a card security code field. Blank or whitespace input gets the fill-in message. Otherwise
 * the code must have 3 or 4 digits, unless CardNumber begins with one of two fixed prefixes, in
 * which case any non-blank text passes. CardNumber is set separately and is read on each
 * validation.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Extensions;
using System;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class BankCardCVVValidator : NullOrEmptyValidator<string>
    {
        public const string ErrorId = "BankCardCVVValidator";

        private string _cardNumber;

        public string CardNumber
        {
            get => _cardNumber;
            set => this.SetPropertyAndInvalidate(ref _cardNumber, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                return HandleValidationResult(Check(value), "Проверьте CVV / CVC", ErrorId);
            }
            else
            {
                return ValidationResult.Invalid("Заполните поле", ErrorId);
            }
        }

        private bool Check(string value)
        {
            // The count is taken from GetDigitsOnly's output, not from the raw text.
            int? count = value?.GetDigitsOnly().Length;

            if (count == 3 || count == 4)
                return true;

            // A null CardNumber makes both prefix checks false, so only the digit count decides.
            if (CardNumber?.StartsWith("8600") ?? false)
                return true;

            if (CardNumber?.StartsWith("9860") ?? false)
                return true;

            return false;
        }
    }
}
