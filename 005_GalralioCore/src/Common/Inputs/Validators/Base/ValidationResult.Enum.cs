/*
 * Validation outcomes with implicit values, so default(ValidationResult) is Valid, not Unknown.
 */
namespace Galralio.Core.Common.Inputs.Validators.Base;

public enum ValidationResult
{
    Valid,
    Invalid,
    Unknown
}
