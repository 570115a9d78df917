/*
 * Immutable validation outcome: valid, or invalid with an optional message and id. The private
 * constructor means results are made only through Valid and Invalid. Equality compares all three
 * fields, so two separate Invalid("x") results are equal.
 */
namespace Galralio.Core.Common.Inputs.Validators.Base
{
    public class ValidationResult
    {
        private ValidationResult(bool isValid, string errorMessage = null, string errorId = null)
        {
            IsValid = isValid;
            ErrorId = errorId;
            ErrorMessage = errorMessage;
        }

        public bool IsValid { get; }
        
        public string ErrorId { get; }
        
        public string ErrorMessage { get; }

        public override bool Equals(object obj)
        {
            return obj is ValidationResult validationResult && IsValid == validationResult.IsValid && ErrorId == validationResult.ErrorId && ErrorMessage == validationResult.ErrorMessage;
        }

        public override int GetHashCode()
        {
            return System.HashCode.Combine(IsValid, ErrorId, ErrorMessage);
        }

        public static bool operator ==(ValidationResult b1, ValidationResult b2)
        {
            // A null left side equals only null. A null right side reaches Equals, which returns
            // false.
            if (ReferenceEquals(b1, null))
                return ReferenceEquals(b2, null);
            
            return b1.Equals(b2);
        }

        public static bool operator !=(ValidationResult b1, ValidationResult b2) => !(b1 == b2);

        public static ValidationResult Valid()
        {
            return new ValidationResult(true);
        }

        /// <summary>
        /// The message comes first here, but the constructor takes its arguments in the same order,
        /// so both fields land correctly.
        /// </summary>
        public static ValidationResult Invalid(string errorMessage = null, string errorId = null)
        {
            return new ValidationResult(false, errorMessage, errorId);
        }
    }
}
