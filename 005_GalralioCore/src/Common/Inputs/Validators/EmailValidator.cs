/*
 * Checks only the domain part of an address. The value must end with "@", a run of word
 * characters, dots or dashes, then a dot and a 2 to 4 character ending.
 */
using System.Text.RegularExpressions;
using Galralio.Core.Common.Inputs.Validators.Base;


namespace Galralio.Core.Common.Inputs.Validators
{
    public class EmailValidator : NullOrEmptyValidator<string>
    {
        private static readonly Regex EmailDomainValidation = new Regex("@[\\w\\-\\.]+\\.[\\w]{2,4}$", RegexOptions.Compiled);

        private string _domainError = "Почта должна содержать домен, например, @gmail.com";
        public string DomainError
        {
            get => _domainError;
            set => this.SetPropertyAndInvalidate(ref _domainError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            var emailIsNotValid = !EmailDomainValidation.IsMatch(value);
            if (emailIsNotValid)
                return ValidationResult.Invalid(DomainError);

            return ValidationResult.Valid();
        }
    }
}
