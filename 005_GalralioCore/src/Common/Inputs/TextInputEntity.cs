/*
 * Wraps a string input so its value is never null and raises change notifications for the IsEmpty
 * and IsWhiteSpace flags. Both constructors seed Value with an empty string. The setter turns null
 * into an empty string and compares both flags before and after the write.
 */
using Galralio.Core.Common.Inputs.Validators.Base;

namespace Galralio.Core.Common.Inputs
{
    public class TextInputEntity : InputEntity<string>
    {
        public TextInputEntity(ValueChangedDelegate valueChangedHandler = null) : base(valueChangedHandler)
        {
            Value = string.Empty;
        }

        public TextInputEntity(IValidator<string> validator, ValueChangedDelegate valueChangedHandler = null) : base(validator, valueChangedHandler)
        {
            Value = string.Empty;
        }

        public override string Value
        {
            // A null base value is reported as empty, so callers never see null.
            get => base.Value ?? string.Empty;
            set
            {
                // The flags are captured before the write so that only real transitions raise
                // notifications. For example, going from "" to " " raises IsEmpty but not
                // IsWhiteSpace.
                bool wasEmpty = string.IsNullOrEmpty(Value);
                bool wasWhiteSpace = string.IsNullOrWhiteSpace(Value);

                base.Value = value ?? string.Empty;

                if (wasEmpty != IsEmpty)
                    RaisePropertyChanged(nameof(IsEmpty));

                if(wasWhiteSpace != IsWhiteSpace)
                    RaisePropertyChanged(nameof(IsWhiteSpace));
            }
        }

        public bool IsEmpty => string.IsNullOrEmpty(Value);

        public bool IsWhiteSpace => string.IsNullOrWhiteSpace(Value);
    }
}
