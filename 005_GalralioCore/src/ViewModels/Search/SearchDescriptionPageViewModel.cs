/*
 * Supplies the fixed captions and visibility flags for a page that explains the search feed. The
 * constructor builds the precheck list, picks card wording from the user info stored in settings,
 * and decides whether the precheck block is shown. Prepare, called afterwards with the navigation
 * parameter, chooses which description variant is visible.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using System.Linq;

namespace Galralio.Core.ViewModels.Search
{
    public class SearchDescriptionPageViewModel : BasePageViewModel<NavigationParameter<bool>>
    {
        private readonly ISettingsService _settingsService;

        public SearchDescriptionPageViewModel(ISettingsService settingsService)
        {
            _settingsService = settingsService;

            // Splitting on ';' and dropping blank entries means a trailing or doubled separator
            // adds no empty row; this string yields eleven items.
            AutotekaPrecheckIncludes = "Оригинал ПТС;Скрученный пробег;Наличие залога;Количество владельцев по ПТС;Участие в ДТП;Работу в такси;Работу в каршеринге;Последнее показание пробега;Сведения о розыске;Ограничение на регистрацию;Количество размещений на Авито"
            .Split(';')
            .Where(o => !string.IsNullOrWhiteSpace(o))
            .ToArray();

            // User info is read once here and may be null; the checks below then use the second
            // set of texts and leave ShowAutotekaFeedDescription false.
            var userInfo = settingsService.UserInfo;


            PriceDiffTitle = "Отклонение (₽ или %)";
            PriceDiffIncomeValue = "-123 ₽";
            PriceDiffSependingValue = "+123 ₽";

            PriceDiffIncome = "Возможная прибыль, так как цена ниже прогноза";
            PriceDiffSpending = "Возможный убыток, так как цена выше прогноза";
            PriceDiffZero = "Цена соответствует прогнозу";
            PriceDiffNoData = "Не хватает данных для прогноза";

            TariffText = "Только на тарифе «Бизнес»";


            OpenAutotekaPreCheckDemoImageHeight = 324;


            // Comparing with true treats a null userInfo the same as UseImv being false.
            if (userInfo?.UseImv == true)
            {
                // Imv
                YouCanFindAllThatInfoInTheAdCard = "Всю эту информацию вы можете найти на\u00A0странице авто в\u00A0блоке «Предпроверка от\u00A0Автотеки»";
                SearchDescriptionCardGray = "Серый цвет: вы просматривали объявление на сайте источника";
            }
            else
            {
                YouCanFindAllThatInfoInTheAdCard = "Информация появится на\u00A0странице авто.";
                SearchDescriptionCardGray = "Вы переходили на сайт объявления";
            }

            // Demo mode takes precedence over the user's setting; with neither demo nor user info,
            // the get-only property keeps its default false.
            if (IsDemo)
            {
                ShowAutotekaFeedDescription = true;
            }
            else if (userInfo != null)
            {
                ShowAutotekaFeedDescription = userInfo.EnableAutoteka;
            }
        }

        public bool ShowAutotekaFeedDescription { get; }

        public bool OnlyAutotekaInfo { get; private set; }

        public bool ShowOldDescription { get; set; }

        public bool ShowDescription { get; set; }

        public string[] AutotekaPrecheckIncludes { get; }

        public string PriceDiffTitle { get; }

        public string PriceDiffIncomeValue { get; }

        public string PriceDiffIncome { get; }

        public string PriceDiffSependingValue { get; }

        public string PriceDiffSpending { get; }

        public string PriceDiffZero { get; }

        public string PriceDiffNoData { get; }

        public string YouCanFindAllThatInfoInTheAdCard { get; }

        public double OpenAutotekaPreCheckDemoImageHeight { get; }

        public string SearchDescriptionCardGray { get; }

        public string TariffText { get; }

        /// <summary>
        /// The parameter's Data flag asks for the precheck-only view. ShowDescription and
        /// ShowOldDescription are never both true, and both are false when OnlyAutotekaInfo is set.
        /// Example: Data false and ViewSearchFeed null give ShowDescription false and
        /// ShowOldDescription true.
        /// </summary>
        public override void Prepare(NavigationParameter<bool> parameter)
        {
            OnlyAutotekaInfo = parameter.Data;

            // Unlike the constructor, this reads UserInfo from the settings service again at
            // preparation time.
            ShowDescription = !OnlyAutotekaInfo && _settingsService.UserInfo?.ViewSearchFeed != null;
            ShowOldDescription = !OnlyAutotekaInfo && !ShowDescription;
        }
    }
}
