/*
 * Inherits VinOrBodyNumberValidator unchanged and uses its default body and VIN children.
 */
namespace Galralio.Core.Common.Inputs.Validators.Car
{
    public class VinOrRegOrBodyNumberValidator : VinOrBodyNumberValidator
    {
        public VinOrRegOrBodyNumberValidator() : base() { }
    }
}
