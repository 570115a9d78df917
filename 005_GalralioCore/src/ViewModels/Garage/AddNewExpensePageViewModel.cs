/*
 * Lets the user add an expense to one garage car, given the car id in Prepare. Prepare must run
 * before the command, because the id starts at 0. On each run, AddExpenseAsync checks the network,
 * loads the car, checks that a price was entered, and builds a cost DTO. It then sends an
 * analytics event and posts the cost. On success it shows a toast naming the category, clears both
 * inputs and closes the page with a true result.
 */
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using System.Windows.Input;
using System;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Resources;
using System.Threading.Tasks;
using System.Linq;
using Galralio.Core.Common;
using Galralio.Core.Services.Network;
using Galralio.Core.Enums;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Analytics.Interfaces;

namespace Galralio.Core.ViewModels.Garage
{
    public class AddNewExpensePageViewModel : BasePageViewModel<MyCarPageNavigationParameter, NavigationResult<Boolean>>
    {
        private readonly IGarageManager _garageManager;
        private readonly IDialogsService _dialogsService;
        private readonly INetworkService _networkService;

        /// <summary>
        /// Set only in Prepare; holds 0 until then.
        /// </summary>
        private Int32 _garageCarId;

        public ICommand AddExpenseCommand { get; }
        public TextInputEntity SpendPriceEntity { get; }
        public TextInputEntity SpendReasonEntity { get; }

        public AddNewExpensePageViewModel(IGarageManager garageManager,
            IDialogsService dialogsService, INetworkService networkService)
        {
            _garageManager = garageManager;
            _dialogsService = dialogsService;
            _networkService = networkService;

            // Price input allows whole numbers from 1 to 99999999; the command itself separately
            // rejects a blank value when submitted.
            SpendPriceEntity = new TextInputEntity(
                new IntOrEmptyValidator(
                    minValue: 1,
                    maxValue: 99999999,
                    lessErrorFormat: "Укажите сумму",
                    greaterErrorFormat: ResourceStrings.MaxAmount)
            );

            // Expense description capped at 128 characters.
            SpendReasonEntity = new TextInputEntity(
                new LengthValidator
                {
                    MinLength = -1,
                    MaxLength = 128,
                    MaxLengthError = "Напишите покороче"
                }
            );

            AddExpenseCommand = this.CreateCommandFromTask(AddExpenseAsync);
        }

        public override void Prepare(MyCarPageNavigationParameter parameter)
        {
            _garageCarId = parameter.GarageCarId;
        }

        private async Task AddExpenseAsync()
        {
            // Network is checked first, so nothing is loaded or posted while offline. Any toast
            // already shown is closed before the error toast appears.
            if (!await _networkService.CheckAvailableNetworkAccess())
            {
                await _dialogsService.CloseCurrentToastAsync();
                _dialogsService.Toast("Проблемы с сетью", null, ToastContainerType.Default, true, true, CoreColors.TextDanger);
                return;
            }

            var garageCar = await _garageManager.GetByIdAsync(_garageCarId);
            // An unknown car id ends the command silently, with no message and no result.
            if (garageCar is null)
                return;

            if (string.IsNullOrWhiteSpace(SpendPriceEntity.Value))
            {
                SpendPriceEntity.SetValidation(ValidationResult.Invalid("Укажите сумму"));
                return;
            }

            // If the digit-only text fails to parse, for example "99999999999", which exceeds
            // Int32, intValue stays null and the amount sent is 0.
            int? intValue = null;
            if (int.TryParse(SpendPriceEntity.Value.GetDigitsOnly(), out var intValueResult))
                intValue = intValueResult;

            var addCostDto = new GarageCarAddCostDto
            {
                CarId = garageCar.Id,
                Amount = intValue ?? 0,
                Label = SpendReasonEntity.Value
            };

            // The event is sent before the request, so it fires even when AddCostAsync then
            // returns null.
            ClickstreamProvider.Instance.Send(
                new Dorvira.Clickstream.Generated.Events.LorvitraMyAutoAddExpensesV1(addCostDto, _garageCarId));

            var addedCost = await _garageManager.AddCostAsync(addCostDto);
            if (addedCost is null)
                return;

            // The category label comes from the car loaded before the cost was added. If Expenses
            // is null or no category id matches, categoryName is null and the toast shows empty
            // quotes.
            var categoryName =
                garageCar.Expenses?.AllCosts.FirstOrDefault(x => x.Id == addedCost.CategoryId)?.Label;

            var message = $"Трата в {addCostDto.Amount.ToPrice()} добавлена в категорию «{categoryName}»";
            _dialogsService.Toast(message);

            SpendPriceEntity.Value = string.Empty;
            SpendReasonEntity.Value = string.Empty;

            // Validation is reset after the values are cleared, so the blank fields don't stay
            // marked invalid.
            SpendPriceEntity.ResetValidation();
            SpendReasonEntity.ResetValidation();

            // сообщаем странице, что результат был успешным
            SetResult(new NavigationResult<Boolean>(true));
            // The result is set before closing so the calling page receives true once this page
            // closes.
            await CloseAsync();
        }
    }
}
