/*
 * Drives the second step of creating or editing a garage goal: it collects a target number and a
 * deadline, then sends a financial or sales goal to the garage manager. Prepare must run first,
 * because the goal type it stores decides the formatter limits, the error texts, the DTO that is
 * built and the manager call that is made. AddGoalCommand runs the whole flow under the busy flag:
 * it checks the connection, validates, then creates or updates the goal. Success closes the page.
 * Failure offers a try-again page that repeats the request.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Formatters;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Models.RestResponses.Garage.Goals;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Garage.Items;
using Dorvira.Clickstream.Client;
using Dorvira.Clickstream.Generated.Events;

namespace Galralio.Core.ViewModels.Garage.MyGoals
{
    public partial class MyGoalCreateStepTwoPageViewModel : BasePageViewModel<GoalCreateNavigationParameter, NavigationResult<System.Reactive.Unit>>
    {
        private readonly ITimeService _timeService;
        private readonly IGarageManager _garageManager;
        private readonly INetworkService _networkService;
        private readonly IDialogsService _dialogsService;
        private readonly IPlatformDateTimeHelper _dateTimeHelper;
        
        /// <summary>
        /// Set only in Prepare. It stays null if Prepare returned early or the parameter carried no
        /// type, and then the sales path and the sales texts are used.
        /// </summary>
        private GoalType? _goalType;

        public MyGoalCreateStepTwoPageViewModel(ITimeService timeService, 
            IGarageManager garageManager, 
            INetworkService networkService, 
            IDialogsService dialogsService, 
            IPlatformDateTimeHelper dateTimeHelper)
        {
            _timeService = timeService;
            _garageManager = garageManager;
            _networkService = networkService;
            _dialogsService = dialogsService;
            _dateTimeHelper = dateTimeHelper;
            
            GoalEntity = new TextInputEntity();
            Formatter = new DigitsPriceFormatter();
            
            SelectDeadlineDateCommand = this.CreateCommandFromTask(SelectDeadlineDateAsync);
            AddGoalCommand = this.CreateCommandFromTask(AddGoalAsync);

            // Keeps the displayed deadline text in step with DeadlineDate, including the initial
            // value and the value that Prepare sets.
            this.WhenAnyValue(o => o.DeadlineDate)
                .Select(o => o.FormatDate())
                .Subscribe(o => DeadlineDateString = o)
                .DisposeWith(SubscriptionDisposables);
            
            // WhenAnyValue emits the current value on subscribe, and Skip(1) drops that first
            // emission so no error shows before any change. The later assignment in Prepare does
            // count, so an empty amount from the parameter shows the error straight away.
            this.WhenAnyValue(o => o.GoalEntity.Value)
                .Skip(1)
                .Subscribe(o =>
                {
                    GoalError = string.IsNullOrEmpty(o) ? UpdateErrorText("Укажите, сколько хотите заработать", "Укажите, сколько авто хотите продать") : string.Empty;
                });
        }
        
        public ICommand SelectDeadlineDateCommand { get; }
        public ICommand AddGoalCommand { get; }

        [Reactive] public string Title { get; private set; }
        [Reactive] public string TextButton { get; private set; }
        [Reactive] public string ActionTitle { get; private set; }
        [Reactive] public string ActionMessage { get; private set; }
        [Reactive] private DateTimeOffset? DeadlineDate { get; set; }
        [Reactive] public string DeadlineDateString { get; private set; }
        [Reactive] public string GoalError { get; private set; }
        [Reactive] public string GoalDateError { get; private set; }
        [Reactive] public string TargetText { get; private set; }

        [Reactive] public bool IsChangeGoal { get; private set; }

        public TextInputEntity GoalEntity { get; }
        
        public DigitsPriceFormatter Formatter { get; }

        public override void Prepare(GoalCreateNavigationParameter parameter)
        {
            // A parameter without a goal leaves the titles, the texts and _goalType unset.
            if (parameter.Goal == null)
                return;

            IsChangeGoal = parameter.IsChangeGoal ?? false;
            Title = IsChangeGoal ? "Изменение цели" : "Создание цели";
            TextButton = IsChangeGoal ? "Обновить цель" : "Поставить цель";
            ActionTitle = parameter.Goal.Title;
            DeadlineDate = parameter.DeadlineAt;
            // A null Amount interpolates to an empty string, which triggers the empty-value error
            // above.
            GoalEntity.Value = $"{parameter.Amount}";

            _goalType = parameter.Goal?.GoalType;

            switch (_goalType)
            {
                case null:
                    break;

                case GoalType.Financial:
                    ActionMessage = "Укажите, сколько хотели бы заработать, и\u00A0выберите дату. А дальше мы посчитаем сами:" +
                        " данные возьмём из\u00A0ваших продаж в\u00A0«Мои авто». ";
                    TargetText = "Сколько хотите заработать";
                    // Nine digits allow at most 999999999, which still fits the int range of
                    // 2147483647 that int.Parse uses in CreateFinancialGoal.
                    Formatter.MaxDigits = 9;
                    break;
                
                case GoalType.Sales:
                    ActionMessage = "Укажите, сколько авто хотите продать, и\u00A0выберите дату. А дальше мы посчитаем сами:" +
                        " данные возьмём из\u00A0ваших продаж в\u00A0«Мои авто». ";
                    TargetText = " Количество авто";
                    Formatter.MaxDigits = 4;
                    Formatter.CurrencySymbol = string.Empty;
                    break;
                
                default:
                    // Any goal type other than the two handled, or null, stops the page from being
                    // prepared.
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        private async Task SelectDeadlineDateAsync()
        {
            // The picker is bounded from now to five years ahead. For example, today plus
            // AddYears(5) gives the same calendar day five years later.
            var date = _timeService.Now.DateTime;
            var maxDate = date.AddYears(5);
            var selectDate = DeadlineDate ?? date;
            
            var resultDate = await NavigationManager.ShowSelectDatePopupPageAsync(_dateTimeHelper, selectDate.DateTime, date, maxDate);

            // The error appears only when the picker is dismissed and no deadline was chosen
            // before. A dismissal that leaves an earlier deadline keeps it, because selectDate
            // already holds that value.
            if (resultDate == null && DeadlineDate == null)
            {
                GoalDateError = UpdateErrorText("Выберите дату, к которой хотите достичь цели", "Выберите дату, к которой хотите достичь цели");
                return;
            }

            GoalDateError = string.Empty;
            DeadlineDate = resultDate ?? selectDate;
        }

        private async Task AddGoalAsync()
        {
            try
            {
                // The finally block clears the flag on every exit, including early returns and
                // exceptions. Retries started from UpdateGoalAsync are awaited inside this try, so
                // the flag stays set during them.
                MainContentState.IsBusy = true;

                var isConnection = await _networkService.CheckConnection();
                if (!isConnection || !ValidateGoalInput())
                    return;

                if (IsChangeGoal)
                {
                    // The update event is sent before the request, whatever its outcome.
                    ClickstreamProvider.Instance.Send(new LorvitraGoalUpdateV0());
                    await UpdateGoalAsync();
                    return;
                }

                if (_goalType == GoalType.Financial)
                {
                    await CreateFinancialGoalAsync();
                    return;
                }

                // Any type that is not Financial reaches the sales creation call.
                await CreateSalesGoalAsync();
            }
            finally
            {
                MainContentState.IsBusy = false;
            }
        }

        private async Task CreateFinancialGoalAsync()
        {
            var data = CreateFinancialGoal();
            var res = await _garageManager.CreateFinancialGoalAsync(data);
            // The event is passed as a factory so it is built and sent only after a successful
            // creation.
            await ProcessingTheResult(res, () => new LorvitraGoalSetV0(data, "money_goal"));
        }

        private async Task CreateSalesGoalAsync()
        {
            var data = CreateSalesGoal();
            var res = await _garageManager.CreateSalesGoalAsync(data);
            await ProcessingTheResult(res, () => new LorvitraGoalSetV0(data, "car_goal"));
        }

        private async Task ProcessingTheResult(bool result, Func<IClickstreamEvent> clickstreamAction)
        {
            if (result)
            {
                ClickstreamProvider.Instance.Send(clickstreamAction());
                // Removes the pages between this one and the root that are step-one goal pages, so
                // closing does not return to step one.
                await NavigationManager.RemoveBetweenCurrentAndRootAsync(this, (model) => model is MyGoalCreateStepOnePageViewModel);
                await CloseAsync();
                return;
            }

            var tryAgain = await NavigationManager.ShowTryAgainPageAsync("Не получилось поставить цель", "Попробуйте ещё раз или\u00A0загляните позже.","creation");
            // A null result means the try-again page was dismissed, and the page stays open with
            // its input unchanged.
            if (tryAgain is null)
                return;
            
            // Re-runs the full command, so the connection check and validation happen again before
            // the next request.
            this.AddGoalCommand.InvokeCommand();
        }

        /// <summary>
        /// Requires DeadlineDate to hold a value. The create path reaches here only after
        /// ValidateGoalInput passes, and UpdateGoalAsync checks HasValue first. int.Parse throws
        /// when no digits remain or the number exceeds the int range.
        /// </summary>
        private GarageSalesGoalDto CreateSalesGoal() =>
            new GarageSalesGoalDto()
            {
                DeadlineAt = DeadlineDate!.Value.DateTime,
                CarsAmount = int.Parse(GoalEntity.Value.GetDigitsOnly())
            };

        private GarageFinancialGoalDto CreateFinancialGoal() =>
            new GarageFinancialGoalDto()
            {
                DeadlineAt = DeadlineDate!.Value.DateTime,
                Amount = int.Parse(GoalEntity.Value.GetDigitsOnly())
            };
        
        /// <summary>
        /// The first text is returned for financial goals, the second for sales goals or a missing
        /// type.
        /// </summary>
        private string UpdateErrorText(string error1, string error2) =>
            _goalType == GoalType.Financial ? error1 : error2;

        private async Task UpdateGoalAsync()
        {
            // Without a deadline the update is skipped silently and the page stays open.
            if (!DeadlineDate.HasValue)
                return;

            if (_goalType == GoalType.Financial)
            {
                var data = CreateFinancialGoal();
                var res = await _garageManager.UpdateFinancialGoalAsync(data);
                // A null response from the manager counts as a failure and leads to the retry
                // prompt.
                await ProcessingTheResultAfterUpdate(res == null);
                return;
            }

            var dataSale = CreateSalesGoal();
            var resultSale = await _garageManager.UpdateSalesGoalAsync(dataSale);
            await ProcessingTheResultAfterUpdate(resultSale == null);
        }
        
        private async Task ProcessingTheResultAfterUpdate(bool isRetry)
        {
            if (!isRetry)
            {
                await _dialogsService.ToastAsync("Цель обновлена");
                await CloseAsync();
                return;
            }

            var tryAgain = await NavigationManager.ShowTryAgainPageAsync("Не получилось обновить цель", "Попробуйте ещё раз или\u00A0загляните позже.","update");
            if (tryAgain is null)
                return;
            
            // Retries call this method directly rather than the command, so neither the connection
            // check nor the update clickstream event is repeated.
            await UpdateGoalAsync();
        }
    }
}
