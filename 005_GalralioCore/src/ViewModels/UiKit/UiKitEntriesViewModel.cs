/*
 * Drives a form demo page with six text inputs. Each input carries its own validator or validator
 * group, and all six are registered with one InputForm. ValidateCommand and ResetCommand pass
 * straight to the form, while the two error commands skip validation and push one fixed
 * ValidationResult onto every input. Phone also starts with a preset value and has a change
 * callback that does nothing.
 */
using System.Windows.Input;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Base;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.UiKit;

public class UiKitEntriesViewModel : BasePageViewModel
{
    public UiKitEntriesViewModel()
    {
        // Price goes through two validators in one group: an empty check with its own message,
        // then an integer range check from 1 to 99999999 with separate messages below and above
        // the range.
        Price = new InputEntity<string>
        {
            Validator = new ValidationGroup<string>
            {
                new NullOrEmptyValidator<string>
                {
                    NullOrEmptyError = "Нужно указать хотя бы 1 ₽",
                },
                new IntOrEmptyValidator(1, 99999999,
                    "Нужно указать хотя бы 1 ₽",
                    "Максимум 99,9 млн ₽")
            }
        };

        // Phone converts its string to a char array, mapping null to an empty array, and an inner
        // group turns it back into a string. A null value therefore reaches the inner validators
        // as an empty string.
        Phone = new InputEntity<string>(OnPhoneChanged)
        {
            Value = "8988",
            Validator = new ValidationGroup<string, char[]>(str => str?.ToCharArray() ?? System.Array.Empty<char>())
            {
                new ValidationGroup<char[], string>(chars => new string(chars))
                {
                    new NullOrEmptyValidator<string>
                    {
                        NullOrEmptyError = "Hey, I can't be empty here, fill me asap (example of a custom error message)"
                    },
                    new PhoneValidator
                    {
                        ValidateNullOrEmpty = false
                    }
                }
            }
        };
        
        Email = new InputEntity<string>
        {
            Validator = new EmailValidator()
        };

        FullName = new InputEntity<string>
        {
            Validator = new FullNameValidator()
        };

        Url = new InputEntity<string>
        {
            Validator = new UrlValidator()
        };

        // Text shorter than 5 or longer than 10 characters falls outside the limits set on this
        // validator.
        LengthText = new InputEntity<string>
        {
            Validator = new LengthValidator { MinLength = 5, MaxLength = 10 }
        };

        // Validate and Reset work only on the inputs listed here, so a new input must be added to
        // this list as well.
        Form = new InputForm
        {
            Inputs = { Price, Phone, Email, FullName, Url, LengthText }
        };

        ValidateCommand = this.CreateCommandFromAction(Validate);
        ResetCommand = this.CreateCommandFromAction(Reset);

        // Passes a result that carries the message "Custom Error".
        CustomErrorCommand = this.CreateCommandFromAction(() =>
        {
            SetCustomError(ValidationResult.Invalid("Custom Error"));
        });

        // Passes an invalid result built without a message.
        EmptyErrorCommand = this.CreateCommandFromAction(() =>
        {
            SetCustomError(ValidationResult.Invalid());
        });
    }

    public InputEntity<string> Price { get; }

    public IInputEntity<string> Phone { get; }

    public IInputEntity<string> Email { get; }

    public IInputEntity<string> FullName { get; }

    public IInputEntity<string> Url { get; }

    public IInputEntity<string> LengthText { get; }

    public InputForm Form { get; }

    public ICommand ValidateCommand { get; }

    public ICommand ResetCommand { get; }

    public ICommand CustomErrorCommand { get; }

    public ICommand EmptyErrorCommand { get; }

    private void OnPhoneChanged(InputEntity<string> input, string oldValue, string newValue)
    {
    }

    private void Validate()
    {
        Form.RequestValidation();
    }

    private void Reset()
    {
        Form.ResetValidation();
    }

    /// <summary>
    /// The same ValidationResult instance is set on all six inputs in turn, without running their
    /// validators.
    /// </summary>
    private void SetCustomError(ValidationResult v)
    {
        Price.SetValidation(v);
        Phone.SetValidation(v);
        Email.SetValidation(v);
        FullName.SetValidation(v);
        Url.SetValidation(v);
        LengthText.SetValidation(v);
    }
}
