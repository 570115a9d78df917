/*
 * Backs a page telling the user that a feed filter needs a higher tariff and offering one action.
 * The constructor sets a default message and wraps ActionAsync in a command. Prepare can replace
 * the message when purchases are enabled for the user info held in settings, sets the action label
 * and records the free-tariff flag. The command sends the user to the business tariff page or to
 * the support chat, choosing by the same purchase check.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search
{
    public class SearchAutotekaFilterMockPageViewModel : BasePageViewModel
    {
        public SearchAutotekaFilterMockPageViewModel(IAccountManager accountManager, ISettingsService settingsService)
        {
            _accountManager = accountManager;
            _settingsService = settingsService;

            // The command runs ActionAsync, so the purchase check is made again each time it runs
            // rather than taken from Prepare.
            ActionCommand = this.CreateCommandFromTask(ActionAsync);

            Message = "Фильтрация предпроверенной ленты доступна только\u00A0на тарифе «Бизнес»";
        }

        [Reactive]
        public string Message { get; private set; }
        [Reactive]
        public string ButtonText { get; private set; }

        [Reactive]
        public string ActionMessage { get; private set; }

        public ICommand ActionCommand { get; }

        public override void Prepare()
        {
            base.Prepare();
            if (_settingsService.UserInfo.IsPurchaseEnable())
            {
                Message = "Для подключения предпроверенной ленты обратитесь к менеджеру Харабы";
                ActionMessage = "Чат поддержки";
            }
            _isFree = _settingsService.IsFreeTariff();
            ActionMessage = "Подробнее о тарифе";
        }

        private async Task ActionAsync()
        {
            // Users with purchases enabled go to the business tariff page; all others get the
            // support chat pushed onto navigation.
            if (_settingsService.UserInfo.IsPurchaseEnable())
            {
                await NavigationManager.OpenBusinessTariffPageAsync();
            }
            else
            {
                await NavigationManager.ShowSupportChatPageAsync(NavigationType.Push);
            }
        }

        private readonly IAccountManager _accountManager;
        private readonly ISettingsService _settingsService;
        private bool _isFree;
        private NewTariffsResponse _tariffsData;
    }
}
