/*
 * Validates a value that may be either a registration number or a VIN, choosing one child by
 * length rather than trying both. Values longer than the registration maximum go to the VIN check
 * and all others go to the registration check. A child's format or length failure is replaced with
 * a combined message, and any other result is returned as is. The children come from the
 * constructor and are registered with RegisterChildValidator.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using System;

namespace Galralio.Core.Common.Inputs.Validators.Car
{
    public class VinOrRegNumberValidator : NullOrEmptyValidator<string>
    {
        /// <summary>
        /// Evaluates to 8, which is both the minimum-length threshold and the {0} value in its
        /// message.
        /// </summary>
        private readonly int _minLength = Math.Min(RegNumberValidator.RegNumberMinLength,
            VinNumberValidator.VinNumberLength);

        private string _formatError = "VIN или Госномер может содержать только буквы и цифры";
        private string _minLengthError = "Минимальное число символов - {0}";

        /// <summary>
        /// Formatted with the registration minimum, the registration maximum and the VIN length as
        /// {0}, {1} and {2}.
        /// </summary>
        private string _wrongLengthError = "Госномер – {0} или {1} символов" +
            "\nVIN – {2} символов";
        public VinOrRegNumberValidator(RegNumberValidator regNumberValidator, VinNumberValidator vinNumberValidator)
        {
            RegNumberValidator = regNumberValidator;
            VinNumberValidator = vinNumberValidator;

            RegisterChildValidator(RegNumberValidator);
            RegisterChildValidator(VinNumberValidator);
        }

        public VinOrRegNumberValidator() : this(new RegNumberValidator(), new VinNumberValidator()) { }

        public RegNumberValidator RegNumberValidator { get; }

        public VinNumberValidator VinNumberValidator { get; }

        public string FormatError
        {
            get => _formatError;
            set => this.SetPropertyAndInvalidate(ref _formatError, value);
        }

        public string MinLengthError
        {
            get => _minLengthError;
            set => this.SetPropertyAndInvalidate(ref _minLengthError, value);
        }

        public string WrongLengthError
        {
            get => _wrongLengthError;
            set => this.SetPropertyAndInvalidate(ref _wrongLengthError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            // The split is at 9 characters: "AB1234567" (9 characters) goes to the registration
            // check, and a 10-character value goes to the VIN check.
            ValidationResult valueResult = value.Length > RegNumberValidator.RegNumberMaxLength 
                ? VinNumberValidator.Validate(value) : RegNumberValidator.Validate(value);

            if (valueResult.IsValid)
                return valueResult;

            switch (valueResult.ErrorId)
            {
                // Case labels must be distinct constants, so the registration and VIN ids have to
                // stay different strings.
                case RegNumberValidator.FormatErrorId:
                case VinNumberValidator.FormatErrorId:
                    return ValidationResult.Invalid(FormatError);
                case RegNumberValidator.LengthErrorId:
                case VinNumberValidator.LengthErrorId:
                    // Example: "AB12" fails the registration length check, is under 8 characters
                    // and gets the minimum message. An 11-character value fails the VIN length
                    // check and gets the full length message with 8, 9 and 17.
                    if(value.Length < _minLength)
                        return ValidationResult.Invalid(string.Format(MinLengthError, _minLength));

                    return ValidationResult.Invalid(string.Format(WrongLengthError,
                        RegNumberValidator.RegNumberMinLength, RegNumberValidator.RegNumberMaxLength,
                        VinNumberValidator.VinNumberLength));
                // Unmapped failures pass through with the child's own message and id.
                default:
                    return valueResult;
            }
        }
    }
}
