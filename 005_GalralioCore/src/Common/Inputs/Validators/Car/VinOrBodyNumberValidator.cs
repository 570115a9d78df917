/*
 * Accepts a value that passes either the body-number or the VIN child validator. The body number
 * is tried first, and the first success is returned unchanged. When both fail, the child error ids
 * are mapped to one combined message in a fixed priority: a length failure from either child, then
 * a trailing dash from the body check, then a format failure from either, and otherwise the body
 * result. The children are supplied or created in the constructor and registered with
 * RegisterChildValidator.
 */
using Galralio.Core.Common.Inputs.Validators.Base;
using System;

namespace Galralio.Core.Common.Inputs.Validators.Car
{
    public class VinOrBodyNumberValidator : NullOrEmptyValidator<string>
    {
        /// <summary>
        /// Evaluates to 8, the smaller of 8 and 17, and fills {0} in MinLengthError.
        /// </summary>
        private readonly int _minLength = Math.Min(BodyNumberValidator.BodyNumberMinLength,
            VinNumberValidator.VinNumberLength);

        private string _formatError = "VIN или Номер кузова может содержать только буквы, цифры или дефис";
        private string _minLengthError = "Минимальное число символов - {0}";

        public VinOrBodyNumberValidator(BodyNumberValidator bodyNumberValidator, VinNumberValidator vinNumberValidator)
        {
            BodyNumberValidator = bodyNumberValidator;
            VinNumberValidator = vinNumberValidator;

            RegisterChildValidator(BodyNumberValidator);
            RegisterChildValidator(VinNumberValidator);
        }

        public VinOrBodyNumberValidator() : this(new BodyNumberValidator(), new VinNumberValidator()) { }

        public BodyNumberValidator BodyNumberValidator { get; }
        
        public VinNumberValidator VinNumberValidator { get; }

        public string MinLengthError
        {
            get => _minLengthError;
            set => this.SetPropertyAndInvalidate(ref _minLengthError, value);
        }

        public string FormatError
        {
            get => _formatError;
            set => this.SetPropertyAndInvalidate(ref _formatError, value);
        }

        public override ValidationResult ValidateNullSafe(string value)
        {
            ValidationResult bodyNumberResult = BodyNumberValidator.Validate(value);
            if (bodyNumberResult.IsValid)
                return bodyNumberResult;

            ValidationResult vinResult = VinNumberValidator.Validate(value);
            if (vinResult.IsValid)
                return vinResult;

            // This runs before the dash and format checks, so any length failure, whether too
            // short or too long, yields the minimum-length message. For example, "ABCDEFG" fails
            // both children on length and reports 8.
            if (bodyNumberResult.ErrorId == BodyNumberValidator.LengthErrorId ||
                vinResult.ErrorId == VinNumberValidator.LengthErrorId)
                return ValidationResult.Invalid(string.Format(MinLengthError, _minLength));

            // A value like "ABCD123-" fails the body check on its trailing dash and the VIN check
            // on format, and this step returns the body result so the dash message is shown.
            if (bodyNumberResult.ErrorId == BodyNumberValidator.DashEndErrorId)
            {
                return bodyNumberResult;
            }

            // The combined messages here and in the length case carry no error id.
            if (bodyNumberResult.ErrorId == BodyNumberValidator.FormatErrorId
                || vinResult.ErrorId == VinNumberValidator.FormatErrorId)
                return ValidationResult.Invalid(FormatError);

            return bodyNumberResult;
        }
    }
}
