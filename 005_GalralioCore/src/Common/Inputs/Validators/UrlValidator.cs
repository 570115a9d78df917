/*
 * Accepts text that contains an http or https address with a host, a dot and a 1 to 6 character
 * ending.
 */
using System.Text.RegularExpressions;
using Galralio.Core.Common.Inputs.Validators.Base;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class UrlValidator : NullOrEmptyValidator<string>
    {
        private static readonly Regex Pattern =
            new Regex(@"https?:\/\/(www\.)?[-a-zA-Z0-9@:%._\+~#=]{1,256}\.[a-zA-Z0-9()]{1,6}\b([-a-zA-Z0-9()@:%_\+.~#?&//=]*)");
    
        private string _invalidError = "Проверьте, что ссылка является корректной";
        
        public string InvalidError
        {
            get => _invalidError;
            set => this.SetPropertyAndInvalidate(ref _invalidError, value);
        }
        
        public override ValidationResult ValidateNullSafe(string value)
        {
            if(!Pattern.IsMatch(value))
                return ValidationResult.Invalid(InvalidError);
            
            return ValidationResult.Valid();
        }
    }
}
