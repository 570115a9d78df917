/*
 * The view model offers one command that activates a trial business tariff and then moves the user
 * on to the current-tariff page. On first appearance it starts an authorization check without
 * awaiting it. The command sends a click event and asks the account manager to activate the trial.
 * On success it re-checks authorization; otherwise it shows a failure dialog. Either way it sends
 * a second event tagged with this page's registered name, opens the current-tariff page and then
 * runs the close command.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Base;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Tariffs
{
    public class FreeBusinessTariffPageViewModel : BasePageViewModel
    {
        private readonly IAccountManager _accountManager;
        private readonly IAuthorizationService _authorizationService;
        private readonly IDialogsService _dialogsService;
        
        [Reactive]
        public ICommand ActivateTariffCommand { get; private set; }

        public FreeBusinessTariffPageViewModel(IAccountManager accountManager,
            IDialogsService dialogsService,
            IAuthorizationService authorizationService)
        {
            _accountManager = accountManager;
            _authorizationService = authorizationService;
            _dialogsService = dialogsService;

            // The command is created in the constructor, so it exists before any view binds to it;
            // each run goes through ContinueTariffAsync.
            ActivateTariffCommand = this.CreateCommandFromTask(ContinueTariffAsync);
            
            // A fixed list of display strings, built once per instance and not changed afterwards.
            TrialTariffIncludes = new List<string>
            {
                "Мгновенную выдачу объявлений",
                "Неограниченный доступ к\u00A0контактам продавца и переходам на сервисы объявлений",
                "Доступ к анализу авто на Рынке",
                "Бесплатную предпроверку объявлений Автотекой",
                "В фильтрах откроется функция «Предпроверка Автотеки»",
                "Другие преимущества тарифа «Бизнес»",
            };

            // Only the first appearance starts the check, and it is not awaited, so the page shows
            // without waiting for it; the subscription is disposed with SubscriptionDisposables.
            IsFirstAppearingObservable
                .Subscribe(_ => _authorizationService.CheckAuthAsync().FireAndForget())
                .DisposeWith(SubscriptionDisposables);
        }

        public IEnumerable<string> TrialTariffIncludes { get; }
        
        private async Task ContinueTariffAsync()
        {
            // Отправляем клик
            ClickstreamProvider.Instance.Send(new LorvitraDemoPeriodOpenV1());

            var activated = await _accountManager.ActivateTrialTariffAsync();
            if (activated)
            {
                // The authorization check runs only when activation returns true; a false result
                // shows a dialog with an empty title instead.
                await _authorizationService.CheckAuthAsync();
            }
            else
            {
                await _dialogsService.NewConfirmAsync(
                    string.Empty,
                    "Не удалось активировать пробный период. Попробуйте позже.");
            }
            
            // The code below runs whatever the activation result was, so even a failed activation
            // ends with the event, the current-tariff page and this page closing, in that order.
            var pageName = RegistrationViews.GetPageName(GetType());

            ClickstreamProvider.Instance.Send(new LorvitraMainTariffV1(pageName));
            
            await NavigationManager.ShowCurrentTariffPageAsync();
            await CloseCommand.ExecuteAsync();
        }
    }
}
