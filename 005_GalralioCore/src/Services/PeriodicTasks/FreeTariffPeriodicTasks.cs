/*
 * Weekly prompt that offers a paid tariff to free-tariff users who can make purchases, and opens
 * the tariffs page if they confirm. The base class handles the seven-day spacing and the stored
 * run date, and GetCanExecute supplies the gate from the user info stream.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.PeriodicTasks
{
    public class FreeTariffPeriodicTasks : BasePeriodicTasks
    {
        private readonly IDialogsService _dialogsService;
        private readonly INavigationManager _navigation;

        public FreeTariffPeriodicTasks(ISettingsService settingsService, IDialogsService dialogsService, IAuthorizationService authService, INavigationManager navigation)
            : base(TimeSpan.FromDays(7), settingsService, () => GetCanExecute(authService))
        {
            _navigation = navigation;
            _dialogsService = dialogsService;
        }

        protected override async Task<bool> Execute()
        {
            // No prompt is shown here, but returning true still records the run, so the next check
            // waits another seven days.
            if (settings.UserInfo.NeedBaseTariff())
            {
                return true;
            }

            // Confirm dialog with a fixed identifier, title, benefit text and button label; the
            // awaited result tells whether the user accepted.
            var show = await _dialogsService.NewConfirmAsync("8ef76428-2e79-4bbe-92ec-eec9df8c1d85",
                "Воспользуйтесь преимуществами платного тарифа",
                "Приобретая тариф, вы\u00A0сможете получать:\n– объявления без\u00A0задержек\n– неограниченный доступ к\u00A0контактам продавцов и\u00A0переходам на\u00A0сервисы объявлений\n– доступ к\u00A0рынку\n– и\u00A0многое другое",
                "Выбрать тариф");

            if (show)
            {
                await _navigation.ShowTariffsPageAsync(NavigationType.Push);
            }

            // True whether or not the user accepted, so a declined prompt also waits a full
            // period.
            return true;
        }

        private static IObservable<bool> GetCanExecute(IAuthorizationService authService)
        {
            // Null user info, a non-free tariff or purchases being disabled all give false, which
            // blocks the command.
            return authService.UserInfoObservable.Select(a => a?.IsFreeTariff == true && a.IsPurchaseEnable());
        }
    }
}
