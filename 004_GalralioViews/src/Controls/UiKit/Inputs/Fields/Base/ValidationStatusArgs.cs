/*
 * Immutable pair reporting whether a field's value passed validation and the error text to show.
 */
namespace Galralio.Views.Controls.UiKit.Inputs.Fields.Base
{
    public class ValidationStatusArgs
    {
        public ValidationStatusArgs(bool isValid, string errorText)
        {
            IsValid = isValid;
            ErrorText = errorText;
        }

        public bool IsValid { get; }

        public string ErrorText { get; }
    }
}
