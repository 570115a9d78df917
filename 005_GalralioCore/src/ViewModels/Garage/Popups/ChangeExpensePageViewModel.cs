/*
 * Popup for editing an expense amount: it prefills the input with the current amount and returns a
 * new integer amount. The button is enabled only while the text is non-empty and passes the
 * validator built with bounds 1 and 99999999. Pressing it parses the digits and closes the popup
 * with the result.
 */
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Resources;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage.Popups
{
    public class ChangeExpensePageViewModel : BaseExpensePopupViewModel<ChangeExpensePageNavigationParameter, ChangeExpensePageViewModelResult>
    {
        public ChangeExpensePageViewModel()
        {
            InputText = new TextInputEntity(new IntOrEmptyValidator(1, 99999999, ResourceStrings.YouNeedToSetAtLeastOne, ResourceStrings.MaxAmount));
            var canButtonExecute = InputText
                .WhenAnyValue(o => o.Value)
                .Select(a =>
                {
                    // Validation is requested on each value change so IsValidationValid reflects
                    // the new text before the enabled state is computed.
                    InputText.RequestValidation();
                    return InputText.IsValidationValid && !string.IsNullOrEmpty(a);
                });

            ButtonCommand = this.CreateCommandFromTask(ButtonAsync, canButtonExecute);
        }

        public TextInputEntity InputText { get; }

        [Reactive]
        public string InputTextPlaceholder { get; private set; }

        public override void UpdateData(ChangeExpensePageNavigationParameter parameter)
        {
            ButtonText = "Сохранить";
            Title = "Укажите новую сумму";
            InputTextPlaceholder = "Сумма";
            // A null parameter leaves the input value null.
            InputText.Value = parameter?.Amount.ToString();
        }

        private Task ButtonAsync()
        {
            InputText.RequestValidation();

            // If the digit-only text does not parse as an int, for example because it is too long
            // for one, nothing is set and the popup stays open.
            if (!int.TryParse(InputText.Value.GetDigitsOnly(), out var result))
            {
                return Task.CompletedTask;
            }

            var r = new ChangeExpensePageViewModelResult
            {
                Amount = result
            };
            SetResult(r);
            return HideAsync();
        }
    }
}
