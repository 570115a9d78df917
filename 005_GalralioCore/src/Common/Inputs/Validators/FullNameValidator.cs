/*
 * Checks a full name written in Cyrillic after trimming it. It first checks that only allowed
 * characters appear, then that the name is two or three words with one whitespace character
 * between each. Each failure has its own settable message and no error id.
 */
using System.Text.RegularExpressions;
using Galralio.Core.Common.Inputs.Validators.Base;


namespace Galralio.Core.Common.Inputs.Validators
{
    public class FullNameValidator : NullOrEmptyValidator<string>
    {
        /// <summary>
        /// This runs first, so any character other than Cyrillic А–я, Ё, ё, a hyphen or whitespace gets
        /// the symbols error before the format is checked.
        /// </summary>
        private static readonly Regex SymbolsPattern = new Regex("^[А-Яа-яЁё\\-\\s]+$");
        /// <summary>
        /// The first word may contain one hyphen anywhere after its first letter, even at its end.
        /// The second and optional third words allow one hyphen only between letters. Two spaces
        /// between words fail, as do one word or four words.
        /// </summary>
        private static readonly Regex MainPattern = 
            new Regex("^([А-Яа-яЁё]+([-]?[А-Яа-яЁё]*))\\s([А-Яа-яЁё]+(\\-[А-Яа-яЁё]+)?)(\\s([А-Яа-яЁё]+(\\-[А-Яа-яЁё]+)?))?$");

        private string _formatError = "Укажите фамилию, имя и отчество через пробел";
        private string _unacceptableSymbolsError = "Используйте только русские буквы и дефис";

        public string UnacceptableSymbolsError
        {
            get => _unacceptableSymbolsError;
            set => this.SetPropertyAndInvalidate(ref _unacceptableSymbolsError, value);
        }

        public string FormatError
        {
            get => _formatError;
            set => this.SetPropertyAndInvalidate(ref _formatError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            // Trimming first lets leading and trailing spaces pass both patterns.
            value = value.Trim();

            if (!SymbolsPattern.IsMatch(value))
                return ValidationResult.Invalid(UnacceptableSymbolsError);
            if (!MainPattern.IsMatch(value))
                return ValidationResult.Invalid(FormatError);

            return ValidationResult.Valid();
        }
    }
}
