/*
 * Validates a card number by reducing it to digits, requiring 14 to 19 of them, and then applying
 * the Luhn checksum.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Extensions;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class BankCardNumberValidator : NullOrEmptyValidator<string>
    {
        public const string ErrorId = "BankCardNumberValidator";

        public override ValidationResult ValidateNullSafe(string value)
        {
            string text = value?.GetDigitsOnly();
            if (string.IsNullOrWhiteSpace(text))
                return ValidationResult.Invalid("Заполните поле", ErrorId);
            int length = text.Length;

            if (length < 14 || length > 19)
                return ValidationResult.Invalid("Проверьте номер карты", ErrorId);
            
            int checksum = 0;
            // Chooses which index parity gets doubled, so that every second digit counting left
            // from the next-to-last one is doubled. Length 16 gives 0 (indices 0, 2, …, 14);
            // length 15 gives 1.
            int modVariant = (length - 2) % 2;

            for (int i = 0; i < length; i++)
            {
                int number = text[i] - '0';
                if ((i % 2) == modVariant)
                {
                    number *= 2;
                }

                // Subtracting 9 gives the sum of a doubled value's digits: 7 doubled is 14, which
                // is added as 5.
                if (number > 9)
                {
                    number -= 9;
                }

                checksum += number;
            }

            // Example: "4242424242424242" doubles eight 4s to 8 (64 in all) and adds eight 2s
            // (16), for a total of 80, so it passes.
            if (checksum % 10 != 0)
                return ValidationResult.Invalid("Проверьте номер карты", ErrorId);

            return ValidationResult.Valid();
        }
    }
}
