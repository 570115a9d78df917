/*
 * Accepts any value of at least 8 characters without checking its content. It shares its name with
 * the class in the Car namespace, so which one a file gets depends on its usings.
 */
using Galralio.Core.Common.Inputs.Validators.Base;

namespace Galralio.Core.Common.Inputs.Validators
{
    public class VinOrRegOrBodyNumberValidator : NullOrEmptyValidator<string>
    {
        private const int MinLength = 8;

        /// <summary>
        /// The message is formatted once here, so a replacement MinLengthError is used as given,
        /// with no {0} filled in.
        /// </summary>
        private string _minLengthError = string.Format("Минимальное число символов - {0}", MinLength);

        public string MinLengthError
        {
            get => _minLengthError;
            set => this.SetPropertyAndInvalidate(ref _minLengthError, value);
        }

        //https://ru.wikipedia.org/wiki/Vehicle_Identification_Number
        //https://ru.wikipedia.org/wiki/Идентификационный_номер_кузова
        public override ValidationResult ValidateNullSafe(string value)
        {
            if (value.Length < MinLength)
                return ValidationResult.Invalid(MinLengthError);
            else
                return ValidationResult.Valid();
        }
    }
}
