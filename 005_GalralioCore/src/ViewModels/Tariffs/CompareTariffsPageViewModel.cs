using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Dorvira.Clickstream.Generated.Events;

using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Tariffs;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Models.RestResponses.Tariffs;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Tariffs.Items;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Tariffs
{
    /// <summary>
    /// Страница сравнения тарифов.
    /// </summary>
    public class CompareTariffsPageViewModel
        : BasePageViewModel<NavigationParameter<NewTariffsResponse>>
    {
        #region Fields

        /// <summary>
        /// Значения для тарифов, которые не поддерживают опцию.
        /// </summary>
        private const string NotSupportedZero = "-";

        private readonly ISettingsService _settingsService;
        private readonly ITariffsManager _tariffManager;

        #endregion Fields
        #region Properties

        private NewTariffsGroupModel _businessTariff;
        private NewTariffsGroupModel _comfortTariff;
        private NewTariffModel _freeTariff;
        private NewTariffsResponse _parameter;
        private NewTariffsGroupModel _startTariff;

        /// <summary>
        /// Список периодов действия тарифов.
        /// </summary>
        private List<string> _tariffPeriods;

        /// <summary>
        /// Информация об услуге "Перезвоним".
        /// </summary>
        private CallbackCallResponse _callbackCallInfo;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="settingsService">Настройки</param>
        /// <param name="tariffsManager">Управление тарифами</param>
        public CompareTariffsPageViewModel(ISettingsService settingsService, ITariffsManager tariffsManager)
        {
            _settingsService = settingsService;
            _tariffManager = tariffsManager;

            // инициализация блока "Мгновенные показы"
            InstantFreeTariff = new OptionSupportedTrueFalseIconFontViewModel();
            InstantStartTariff = new OptionSupportedTrueFalseIconFontViewModel();
            InstantComfortTariff = new OptionSupportedTrueFalseIconFontViewModel();
            InstantBusinessTariff = new OptionSupportedTrueFalseIconFontViewModel();

            // инициализация блока "Безлимитные переходы"
            TransitionsFreeTariff = new OptionSupportedTrueFalseIconFontViewModel();
            TransitionsStartTariff = new OptionSupportedTrueFalseIconFontViewModel();
            TransitionsComfortTariff = new OptionSupportedTrueFalseIconFontViewModel();
            TransitioinsBusinessTariff = new OptionSupportedTrueFalseIconFontViewModel();

            // инициализация блока "Уведомления об объявлениях за пределами тарифа"
            NotificationsFreeTariff = new OptionSupportedTrueFalseIconFontViewModel();
            NotificationsStartTariff = new OptionSupportedTrueFalseIconFontViewModel();
            NotificationsComfortTariff = new OptionSupportedTrueFalseIconFontViewModel();
            NotificationsBusinessTariff = new OptionSupportedTrueFalseIconFontViewModel();

            // инициализация блока "Поиск и избранные"
            SavedSearchesFreeTariff = 0;
            SavedSearchesStartTariff = 0;
            SavedSearchesComfortTariff = 0;
            SavedSearchesBusinessTariff = 0;

            ReturnCallCommand = this.CreateCommandFromTask(ReturnCallAsync);
            FillFreeAutotekaChecksCommand = this.CreateCommandFromAction(FillFreeAutotekaChecks);
            OpenCheckReportsSampleCommand = this.CreateCommandFromTask(OpenCheckReportsSampleAsync);
            FillBuyAutotekaChecksCommand = this.CreateCommandFromAction(FillBuyAutotekaChecks);

            // инициализация блока "Проверка заранее в лентах"
            PreCheckedAutotekaFeedFreeTariff = new OptionSupportedTrueFalseIconFontViewModel();
            PreCheckedAutotekaFeedStartTariff = new OptionSupportedTrueFalseIconFontViewModel();
            PreCheckedAutotekaFeedComfortTariff = new OptionSupportedTrueFalseIconFontViewModel();
            PreCheckedAutotekaFeedBusinessTariff = new OptionSupportedTrueFalseIconFontViewModel();

            OpenSearchDescriptionCommand = this.CreateCommandFromTask(OpenSearchDescriptionAsync);

            // инициализация блока "Доска выплат и проверка комплектации"
            MarkedAndInspectionAccessFreeTariff = new OptionSupportedTrueFalseIconFontViewModel();
            MarkedAndInspectionAccessStartTariff = new OptionSupportedTrueFalseIconFontViewModel();
            MarkedAndInspectionAccessComfortTariff = new OptionSupportedTrueFalseIconFontViewModel();
            MarkedAndInspectionAccessBusinessTariff = new OptionSupportedTrueFalseIconFontViewModel();

            // инициализация блока "Комиссия кредитора за привлечение клиента"
            FillCreditCommissionProfitPercentCommand = this.CreateCommandFromAction(FillCreditCommissionProfitPercent);
            OpenCreditPageCommand = this.CreateCommandFromTask(OpenCreditPageAsync);

            // инициализация блока "Скидки по промокодам"
            DiscountPercentFreeTariff = new OptionSupportedTrueFalseIconFontViewModel();
            DiscountPercentStartTariff = new OptionSupportedTrueFalseIconFontViewModel();
            DiscountPercentComfortTariff = new OptionSupportedTrueFalseIconFontViewModel();
            DiscountPercentBusinessTariff = new OptionSupportedTrueFalseIconFontViewModel();

            // инициализация блока "Скидка с аукциона"
            AuctionDiscountPercentFreeTariff = new OptionSupportedTrueFalseIconFontViewModel();
            AuctionDiscountPercentStartTariff = new OptionSupportedTrueFalseIconFontViewModel();
            AuctionDiscountPercentComfortTariff = new OptionSupportedTrueFalseIconFontViewModel();
            AuctionDiscountPercentBusinessTariff = new OptionSupportedTrueFalseIconFontViewModel();

            // инициализация блока "Скидка из учебного центра"
            SchoolDiscountPercentFreeTariff = new OptionSupportedTrueFalseIconFontViewModel();
            SchoolDiscountPercentStartTariff = new OptionSupportedTrueFalseIconFontViewModel();
            SchoolDiscountPercentComfortTariff = new OptionSupportedTrueFalseIconFontViewModel();
            SchoolDiscountPercentBusinessTariff = new OptionSupportedTrueFalseIconFontViewModel();
        }

        #endregion Constructor

        #region Methods

        /// <inheritdoc />
        public override void Prepare(NavigationParameter<NewTariffsResponse> parameter)
        {
            // Both the parameter and its Data may be null. Every later read goes through
            // _parameter?., so a missing payload gives default cells instead of an exception.
            _parameter = parameter?.Data;

            // An empty sequence lets SelectTariff run FirstOrDefault without a null check. With no
            // groups, each group field simply becomes null.
            var tariffs = _parameter?.TariffGroups ?? Enumerable.Empty<NewTariffsGroupModel>();
            _freeTariff = _parameter?.FreeTariff;
            // The Start column is filled from the StartOld group. The GetTariffTypeEnum calls in
            // the Fill commands also use StartOld, so both places have to change together.
            _startTariff = SelectTariff(
                tariffs,
                TariffGroupTypeEnum.StartOld);
            _comfortTariff = SelectTariff(
                tariffs,
                TariffGroupTypeEnum.Comfort);
            _businessTariff = SelectTariff(
                tariffs,
                TariffGroupTypeEnum.Business);

            // получаем информацию об услуге "Перезвоним"
            GetCallbackCallDataAsync().FireAndForget();

            // This must run before the Fill commands are executed below. Those commands read
            // SelectedItem from the three period toggles, and the toggles are created only here.
            ConfigureBlocks();

            // мгновенные показы
            var isSupported = CheckInstantAdsOutputSupported(_freeTariff);
            // The Free tariff is a single model, not a group, so it is checked directly. A null
            // Free tariff falls back to the method default of true.
            SetAvailableValueToViewModel(InstantFreeTariff, isSupported);

            // A group is judged only by its first tariff. A missing group or an empty tariff list
            // passes null, and the explicit false default then shows the option as unavailable.
            isSupported = CheckForGroup(_startTariff, CheckInstantAdsOutputSupported, false);
            SetAvailableValueToViewModel(InstantStartTariff, isSupported);

            isSupported = CheckForGroup(_comfortTariff, CheckInstantAdsOutputSupported, false);
            SetAvailableValueToViewModel(InstantComfortTariff, isSupported);

            isSupported = CheckForGroup(_businessTariff, CheckInstantAdsOutputSupported, false);
            SetAvailableValueToViewModel(InstantBusinessTariff, isSupported);

            // безлимитные переходы
            TransitionsFreeTariff.Icon = "Есть ограничения";

            // The whole group is passed here, not the first tariff. A null group yields the
            // default true, so it is shown as unlimited.
            isSupported = CheckUnlimitedTransitionsSupported(_startTariff);
            SetUnlimitedValueToViewModel(TransitionsStartTariff, isSupported);

            isSupported = CheckUnlimitedTransitionsSupported(_comfortTariff);
            SetUnlimitedValueToViewModel(TransitionsComfortTariff, isSupported);

            isSupported = CheckUnlimitedTransitionsSupported(_businessTariff);
            SetUnlimitedValueToViewModel(TransitioinsBusinessTariff, isSupported);

            // уведомления об объявлениях за пределами тарифа
            isSupported = CheckNotificationsSupported(_freeTariff);
            SetAvailableValueToViewModel(NotificationsFreeTariff, isSupported);

            isSupported = CheckForGroup(_startTariff, CheckNotificationsSupported, false);
            SetAvailableValueToViewModel(NotificationsStartTariff, isSupported);

            isSupported = CheckForGroup(_comfortTariff, CheckNotificationsSupported, false);
            SetAvailableValueToViewModel(NotificationsComfortTariff, isSupported);

            isSupported = CheckForGroup(_businessTariff, CheckNotificationsSupported, false);
            SetAvailableValueToViewModel(NotificationsBusinessTariff, isSupported);

            // лимиты по поиску и избранным
            SavedSearchesFreeTariff = ConstUtils.SavedSearchesLimit(TariffGroupTypeEnum.Free);
            SavedSearchesStartTariff = ConstUtils.SavedSearchesLimit(TariffGroupTypeEnum.StartOld);
            SavedSearchesComfortTariff = ConstUtils.SavedSearchesLimit(TariffGroupTypeEnum.Comfort);
            SavedSearchesBusinessTariff = ConstUtils.SavedSearchesLimit(TariffGroupTypeEnum.Business);

            // These calls are the only initial fill of the check blocks, because the toggle
            // subscriptions skip the starting value.
            FillFreeAutotekaChecksCommand.Execute(null);
            FillBuyAutotekaChecksCommand.Execute(null);

            // проверка заранее в лентах
            isSupported = CheckPreCheckedAutotekaFeedSupported(_freeTariff);
            SetAvailableValueToViewModel(PreCheckedAutotekaFeedFreeTariff, isSupported);

            isSupported = CheckForGroup(_startTariff, CheckPreCheckedAutotekaFeedSupported, false);
            SetAvailableValueToViewModel(PreCheckedAutotekaFeedStartTariff, isSupported);

            isSupported = CheckForGroup(_comfortTariff, CheckPreCheckedAutotekaFeedSupported, false);
            SetAvailableValueToViewModel(PreCheckedAutotekaFeedComfortTariff, isSupported);

            isSupported = CheckForGroup(_businessTariff, CheckPreCheckedAutotekaFeedSupported, false);
            SetAvailableValueToViewModel(PreCheckedAutotekaFeedBusinessTariff, isSupported);

            // Доска выплат и проверка комплектации
            isSupported = CheckMarketAndInspectionSupported(_freeTariff);
            SetAvailableValueToViewModel(MarkedAndInspectionAccessFreeTariff, isSupported);

            isSupported = CheckForGroup(_startTariff, CheckMarketAndInspectionSupported, false);
            SetAvailableValueToViewModel(MarkedAndInspectionAccessStartTariff, isSupported);

            isSupported = CheckForGroup(_comfortTariff, CheckMarketAndInspectionSupported, false);
            SetAvailableValueToViewModel(MarkedAndInspectionAccessComfortTariff, isSupported);

            isSupported = CheckForGroup(_businessTariff, CheckMarketAndInspectionSupported, false);
            SetAvailableValueToViewModel(MarkedAndInspectionAccessBusinessTariff, isSupported);

            // Комиссия кредитора за привлечение клиента
            FillCreditCommissionProfitPercentCommand.Execute(null);

            // Скидка по промокодам
            var discountInPercent = 0;
            var discount = GetDiscount(_freeTariff, discountInPercent);
            SetDiscountToViewModel(DiscountPercentFreeTariff, discountInPercent);

            discount = CheckForGroup(_startTariff, GetDiscount, discountInPercent);
            SetDiscountToViewModel(DiscountPercentStartTariff, discount);

            discount = CheckForGroup(_comfortTariff, GetDiscount, discountInPercent);
            SetDiscountToViewModel(DiscountPercentComfortTariff, discount);

            discount = CheckForGroup(_businessTariff, GetDiscount, discountInPercent);
            SetDiscountToViewModel(DiscountPercentBusinessTariff, discount);

            // на данный момент скидка с аукциона одинакова для всех тарифов
            var auctionDiscountInPercent = _parameter?.AuctionPercentDiscount ?? 0;
            SetDiscountToViewModel(AuctionDiscountPercentFreeTariff, 0);
            SetDiscountToViewModel(AuctionDiscountPercentStartTariff, auctionDiscountInPercent);
            SetDiscountToViewModel(AuctionDiscountPercentComfortTariff, auctionDiscountInPercent);
            SetDiscountToViewModel(AuctionDiscountPercentBusinessTariff, auctionDiscountInPercent);

            // Скидка из учебного центра
            var schoolDiscountDiscountInPercent = 0;
            var schoolDiscount = GetSchoolDiscount(_freeTariff, schoolDiscountDiscountInPercent);
            SetDiscountToViewModel(SchoolDiscountPercentFreeTariff, schoolDiscountDiscountInPercent);

            // CheckSchoolForGroup takes the first tariff with a non-zero school discount. One
            // discounted period is enough to show the discount for the whole group. If no tariff
            // has one, the result is 0.
            schoolDiscount = CheckSchoolForGroup(_startTariff, GetSchoolDiscount, schoolDiscountDiscountInPercent);
            SetDiscountToViewModel(SchoolDiscountPercentStartTariff, schoolDiscount);

            schoolDiscount = CheckSchoolForGroup(_comfortTariff, GetSchoolDiscount, schoolDiscountDiscountInPercent);
            SetDiscountToViewModel(SchoolDiscountPercentComfortTariff, schoolDiscount);

            schoolDiscount = CheckSchoolForGroup(_businessTariff, GetSchoolDiscount, schoolDiscountDiscountInPercent);
            SetDiscountToViewModel(SchoolDiscountPercentBusinessTariff, schoolDiscount);
        }

        /// <summary>
        /// A null response leaves IsChooseHelping null, so the help block stays hidden. The title
        /// and text are set only when a response arrives.
        /// </summary>
        private async Task GetCallbackCallDataAsync()
        {
            var callbackCallInfo = await _tariffManager
                .GetCallbackCallFormStatusAsync();
            _callbackCallInfo = callbackCallInfo;

            if (_callbackCallInfo == null)
            {
                return;
            }

            // The value comes straight from the response, so a disabled service still sets a
            // non-null false.
            IsChooseHelping = _callbackCallInfo.Enabled;
            HelpBlockTitle = "Поможем подобрать тариф";
            HelpBlockText = "Именно тот, что подойдёт под ваши запросы. Оставьте номер\u00A0— и мы вам позвоним";
        }

        /// <summary>
        /// Конфигурация блоков, связанных с выбором периода тарифов.
        /// </summary>
        private void ConfigureBlocks()
        {
            // формируем список периодов действия тарифов
            if (_businessTariff?.Tariffs?.Length == 4)
            {
                _tariffPeriods = new List<string>
                    {"1 неделя", "30 дней", "90 дней"};
            }
            else
            {
                _tariffPeriods =
                    new List<string> {"30 дней", "90 дней"};
            }

            // тариф на 1 день виден только при разрешённой покупке
            if (_settingsService.UserInfo.IsPurchaseEnable())
            {
                // Inserting at index 0 keeps "1 день" as the first toggle item. For example, the
                // list becomes "1 день", "1 неделя", "30 дней", "90 дней".
                _tariffPeriods.Insert(0, "1 день");
            }

            // Every toggle starts on "30 дней". That label is present in both period lists, so the
            // initial selection always exists.
            var selectedPeriod = "30 дней";
            FreeAutotekaChecksTariffPeriod = new ToggleControlViewModel<string>(
                string.Empty,
                _tariffPeriods,
                selectedPeriod);
            // Skip(1) drops the value WhenAnyValue emits on subscribe. Later refills come only
            // from user changes, and Prepare runs the first fill itself.
            FreeAutotekaChecksTariffPeriod
                .WhenAnyValue(o => o.SelectedItem)
                .Skip(1)
                .Subscribe(_ => FillFreeAutotekaChecksCommand.Execute(null))
                .DisposeWith(SubscriptionDisposables);
            // All three toggles are given the same _tariffPeriods list instance.
            BuyAutotekaCheckFromGalralioTariffPeriod = new ToggleControlViewModel<string>(
                string.Empty,
                _tariffPeriods,
                selectedPeriod);
            BuyAutotekaCheckFromGalralioTariffPeriod
                .WhenAnyValue(o => o.SelectedItem)
                .Skip(1)
                .Subscribe(_ => FillBuyAutotekaChecksCommand.Execute(null))
                .DisposeWith(SubscriptionDisposables);
            CreditCommissionProfitPercentTariffPeriod = new ToggleControlViewModel<string>(
                string.Empty,
                _tariffPeriods,
                selectedPeriod);
            CreditCommissionProfitPercentTariffPeriod
                .WhenAnyValue(o => o.SelectedItem)
                .Skip(1)
                .Subscribe(_ => FillCreditCommissionProfitPercentCommand.Execute(null))
                .DisposeWith(SubscriptionDisposables);
        }

        #region Helpers

        /// <summary>
        /// Хелпер, выполняющий вызов проверки в соответствии с первым тарифом
        /// из группы.
        /// </summary>
        /// <typeparam name="T">Тип проверки.</typeparam>
        /// <param name="tariffGroup">Группа тарифов.</param>
        /// <param name="checker">Метод проверки.</param>
        /// <returns>Результат проверки.</returns>
        private static T CheckForGroup<T>(
            NewTariffsGroupModel tariffGroup,
            Func<NewTariffModel, T, T> checker,
            T defaultValue)
        {
            // Returns null when the group is null, Tariffs is null or the array is empty. The
            // checker then returns defaultValue.
            var tariff = tariffGroup?.Tariffs?.FirstOrDefault();

            return checker(tariff, defaultValue);
        }

        private static int GetDiscount(NewTariffModel tariff, int defaultValue)
        {
            // A null tariff or a null percent falls back to defaultValue before conversion.
            return Convert.ToInt32(tariff?.PromocodeCashbackPercent ?? defaultValue);
        }

        /// <summary>
        /// Хелпер, выполняющий вызов проверки в соответствии с первым тарифом
        /// из группы с заполненной школьной скидкой.
        /// </summary>
        /// <typeparam name="T">Тип проверки.</typeparam>
        /// <param name="tariffGroup">Группа тарифов.</param>
        /// <param name="checker">Метод проверки.</param>
        /// <returns>Результат проверки.</returns>
        private static T CheckSchoolForGroup<T>(
            NewTariffsGroupModel tariffGroup,
            Func<NewTariffModel, T, T> checker,
            T defaultValue)
        {
            // Tariffs whose school discount is zero are skipped. This differs from CheckForGroup,
            // which always takes the first tariff.
            var tariff = tariffGroup?.Tariffs?.FirstOrDefault(o => o.SchoolDiscountPercent != 0);

            return checker(tariff, defaultValue);
        }

        private static int GetSchoolDiscount(NewTariffModel tariff, int defaultValue)
        {
            return Convert.ToInt32(tariff?.SchoolDiscountPercent ?? defaultValue);
        }

        private static bool CheckMarketAndInspectionSupported(
            NewTariffModel tariff,
            bool defaultValue = false)
        {
            // Both access flags must be true. A null tariff gives defaultValue for each flag,
            // which with the default false shows the option as unavailable.
            var isPublicBoardSupported = tariff?.MarketAccess ?? defaultValue;
            var isInspectionSupported = tariff?.InspectionAccess ?? defaultValue;

            return isPublicBoardSupported && isInspectionSupported;
        }

        /// <summary>
        /// Хелпер для проверки включения опции "Ленты (Проверка заранее)"
        /// для тарифа.
        /// </summary>
        /// <param name="tariff">Тариф.</param>
        /// <returns>Статус.</returns>
        private static bool CheckPreCheckedAutotekaFeedSupported(NewTariffModel tariff, bool defaultValue = false)
        {
            return tariff?.PreCheckedTape ?? defaultValue;
        }

        /// <summary>
        /// Хелпер для проверки включения опции "Уведомления об объявлениях за
        /// пределами тарифа" для тарифа.
        /// </summary>
        /// <param name="tariff">Тариф.</param>
        /// <returns>Статус.</returns>
        private static bool CheckNotificationsSupported(NewTariffModel tariff, bool defaultValue = false)
        {
            return tariff?.NotificationsEnabled ?? defaultValue;
        }

        /// <summary>
        /// Хелпер для проверки включения опции "Безлимитные переходы" для тарифа.
        /// </summary>
        /// <param name="tariff">Тариф.</param>
        /// <returns>Статус.</returns>
        private static bool CheckUnlimitedTransitionsSupported(
            NewTariffsGroupModel tariff,
            bool defaultValue = true)
        {
            // A null group returns defaultValue, which is true unless the caller passes otherwise.
            return tariff?.Tariffs.First().InfinityClickCount ?? defaultValue;
        }

        /// <summary>
        /// Хелпер для установки в VM значения опции группы тарифа "Безлимитные переходы"
        /// </summary>
        /// <param name="vm">VM.</param>
        /// <param name="supported">Признак включенности опции в тарифе.</param>
        private static void SetUnlimitedValueToViewModel(
            OptionSupportedTrueFalseIconFontViewModel vm,
            bool supported)
        {
            // A supported option gets a blue glyph. An unsupported one gets a different glyph in
            // the discount colour.
            vm.Icon = supported
                ? "\uE85E"
                : "\uE835";

            vm.IconColor = supported
                ? CoreColors.TextBlue
                : CoreColors.tariffDiscountColor;
        }

        /// <summary>
        /// Хелпер для проверки включения опции "Мгновенные показы"
        /// для тарифа.
        /// </summary>
        /// <param name="tariff">Тариф.</param>
        /// <returns>Статус.</returns>
        private static bool CheckInstantAdsOutputSupported(NewTariffModel tariff, bool defaultValue = true)
        {
            // The default here is true, but the group rows pass false through CheckForGroup. Only
            // the direct Free call uses true.
            return tariff?.Instant ?? defaultValue;
        }

        /// <summary>
        /// Хелпер, который устанавливает значения для скидки.
        /// </summary>
        /// <param name="vm">VM.</param>
        /// <param name="discount">Размер скидки в процентах.</param>
        private static void SetDiscountToViewModel(
            OptionSupportedTrueFalseIconFontViewModel vm,
            int discount)
        {
            // The unavailable state is written first and then overwritten. Any discount of zero or
            // less therefore ends as "Недоступно". For example, 15 gives "Скидка 15%" in blue.
            vm.Icon = "Недоступно";
            vm.IconColor = CoreColors.MainNewTextColor2;

            if (discount > 0)
            {
                vm.Icon = $"Скидка {discount}%";
                vm.IconColor = CoreColors.TextBlue;
            }
        }

        /// <summary>
        /// Хелпер, который устанавливает значения для статуса доступности.
        /// </summary>
        /// <param name="vm">VM.</param>
        /// <param name="supported">Признак включенности опции в тарифе.</param>
        private static void SetAvailableValueToViewModel(
            OptionSupportedTrueFalseIconFontViewModel vm,
            bool supported)
        {
            // A supported option shows a font glyph. An unsupported one shows the text
            // "Недоступно" in the muted colour.
            vm.Icon = supported
                ? "\uE841"
                : "Недоступно";

            vm.IconColor = supported
                ? CoreColors.TextBlue
                : CoreColors.MainNewTextColor2;
        }

        /// <summary>
        /// Получить процент комиссии кредитора.
        /// </summary>
        /// <param name="tariff">Тариф.</param>
        /// <returns>Процент комиссии.</returns>
        private static string GetCreditCommissionProfitPercent(NewTariffModel tariff)
        {
            // A missing tariff or a null percent is formatted as 0 by ToPercent, not replaced with
            // the "-" placeholder.
            var creditCommissionProfitPercent = tariff?.CreditCommissionProfitPercent ?? 0;
            return creditCommissionProfitPercent.ToPercent();
        }

        /// <summary>
        /// Получить процент комиссии из тарифа для определенного периода.
        /// </summary>
        /// <param name="tariffGroup">Группа тарифов.</param>
        /// <param name="period">Период.</param>
        /// <returns>Процент комиссии.</returns>
        private static string GetCreditCommissionProfitPercent(
            NewTariffsGroupModel tariffGroup,
            TariffTypeEnum period)
        {
            // The tariff is matched by its exact TariffTypeEnum. If the group has no tariff for
            // that period, the result falls back to zero.
            var tariff = tariffGroup?.Tariffs?.FirstOrDefault(o => o.Type == period);

            return GetCreditCommissionProfitPercent(tariff);
        }

        private static string GetLiteChecksCount(NewTariffsGroupModel tariff, TariffTypeEnum period)
        {
            var count = tariff?.Tariffs?.FirstOrDefault(o => o.Type == period)
                ?.LiteChecksCount;

            // Both null and 0 show the "-" placeholder. For example, 5 shows "5" and 0 shows "-".
            return ((count.HasValue && count != 0) ? count.ToString() : NotSupportedZero);
        }

        private static string GetFullChecksCount(NewTariffsGroupModel tariff, TariffTypeEnum period)
        {
            var count = tariff?.Tariffs?.FirstOrDefault(o => o.Type == period)
                ?.FullChecksCount;

            return ((count.HasValue && count != 0) ? count.ToString() : NotSupportedZero);
        }

        private static string GetBuyAutotekaLiteChecksPrice(NewTariffsGroupModel tariff, TariffTypeEnum period)
        {
            var price = tariff?.Tariffs?.FirstOrDefault(o => o.Type == period)
                ?.AdditionalLiteCheckPrice;

            return GetBuyAutotekaChecksPrice(price);
        }

        /// <summary>
        /// A missing or zero price shows "-", and any other price is formatted by ToPrice.
        /// </summary>
        private static string GetBuyAutotekaChecksPrice(int? price) =>
            price.HasValue && price != 0 ? price.Value.ToPrice() : NotSupportedZero;

        private static string GetBuyAutotekaFullChecksPrice(NewTariffsGroupModel tariff, TariffTypeEnum period)
        {
            var price = tariff?.Tariffs?.FirstOrDefault(o => o.Type == period)
                ?.AdditionalFullCheckPrice;

            return GetBuyAutotekaChecksPrice(price);
        }

        #endregion Helpers

        private async Task OpenSearchDescriptionAsync()
        {
            // The event is sent before navigation starts, under the "tariff_comparison" screen
            // name shared by all events here.
            ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoV1(
                "tariff_comparison",
                "precheck_info"));
            await NavigationManager.ShowSearchDescriptionPageAsync(true);
        }

        private async Task OpenCheckReportsSampleAsync()
        {
            // This uses the same event type as the other info links and is told apart only by the
            // second argument.
            ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoV1(
                "tariff_comparison",
                "check_demo"));
            await NavigationManager.ShowAutotekaWelcomePageAsync(true);
        }

        private async Task OpenCreditPageAsync()
        {
            // The event goes out before the credit page is awaited.
            ClickstreamProvider.Instance.Send(new LorvitraTariffsAdditionalInfoV1(
                "tariff_comparison",
                "credit"));
            await NavigationManager.CreditPageAsync();
        }

        private NewTariffsGroupModel SelectTariff(
            IEnumerable<NewTariffsGroupModel> tariffs,
            TariffGroupTypeEnum group)
        {
            // Only the first group of the given type is used, so later duplicates are ignored. The
            // result is null when no group matches.
            return tariffs.FirstOrDefault(o => o.Group == group);
        }

        /// <summary>
        /// Возвращает число перечисления тарифа по группе и периоду действия.
        /// </summary>
        /// <param name="tariffGroup">Тип группы тарифов.</param>
        /// <param name="period">Период тарифа.</param>
        /// <returns>Число перечисления.</returns>
        private TariffTypeEnum GetTariffTypeEnum(TariffGroupTypeEnum tariffGroup, string period)
        {
            // This maps toggle labels to tariff types. The period strings here must match the
            // labels built in ConfigureBlocks exactly. Any other text, including an empty string,
            // throws NotSupportedException from inside the Fill command.
            return tariffGroup switch
            {
                TariffGroupTypeEnum.StartOld =>
                    period switch
                    {
                        "1 день" => TariffTypeEnum.StartOneDay,
                        "1 неделя" => TariffTypeEnum.StartWeek,
                        "30 дней" => TariffTypeEnum.StartOneMonth,
                        "90 дней" => TariffTypeEnum.StartThreeMonth,
                        _ => throw new NotSupportedException(period),
                    },
                TariffGroupTypeEnum.Comfort =>
                    period switch
                    {
                        "1 день" => TariffTypeEnum.ComfortOneDay,
                        "1 неделя" => TariffTypeEnum.ComfortWeek,
                        "30 дней" => TariffTypeEnum.ComfortOneMonth,
                        "90 дней" => TariffTypeEnum.ComfortThreeMonth,
                        _ => throw new NotSupportedException(period),
                    },
                TariffGroupTypeEnum.Business =>
                    period switch
                    {
                        "1 день" => TariffTypeEnum.BusinessOneDay,
                        "1 неделя" => TariffTypeEnum.BusinessWeek,
                        "30 дней" => TariffTypeEnum.BusinessOneMonth,
                        "90 дней" => TariffTypeEnum.BusinessThreeMonth,
                        _ => throw new NotSupportedException(period),
                    },
                TariffGroupTypeEnum.Start =>
                    period switch
                    {
                        "1 день" => TariffTypeEnum.StartNewDay,
                        "1 неделя" => TariffTypeEnum.StartNewWeek,
                        "30 дней" => TariffTypeEnum.StartNewOneMonth,
                        "90 дней" => TariffTypeEnum.StartNewThreeMonth,
                        _ => throw new NotSupportedException(period),
                    },
                TariffGroupTypeEnum.Pro =>
                    period switch
                    {
                        "1 день" => TariffTypeEnum.ProDay,
                        "1 неделя" => TariffTypeEnum.ProWeek,
                        "30 дней" => TariffTypeEnum.ProOneMonth,
                        "90 дней" => TariffTypeEnum.ProThreeMonth,
                        _ => throw new NotSupportedException(period),
                    },
                TariffGroupTypeEnum.Free => TariffTypeEnum.Free,
                _ => throw new NotSupportedException(tariffGroup.ToString()),
            };
        }


        #region Commands

        /// <summary>
        /// Заполняет данные по блоку "Комиссия кредитора за привлечение клиента".
        /// </summary>
        private void FillCreditCommissionProfitPercent()
        {
            // A null DisplayName becomes an empty string. GetTariffTypeEnum does not map an empty
            // string, so that case throws.
            var period =
                CreditCommissionProfitPercentTariffPeriod.SelectedItem.DisplayName ?? string.Empty;

            // The Free column ignores the selected period and reads the single Free tariff.
            CreditCommissionProfitPercentFreeTariff = GetCreditCommissionProfitPercent(
                _freeTariff);

            var tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.StartOld,
                period);
            CreditCommissionProfitPercentStartTariff = GetCreditCommissionProfitPercent(
                _startTariff,
                tariffType);

            tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.Comfort,
                period);
            CreditCommissionProfitPercentComfortTariff = GetCreditCommissionProfitPercent(
                _comfortTariff,
                tariffType);

            tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.Business,
                period);
            CreditCommissionProfitPercentBusinessTariff = GetCreditCommissionProfitPercent(
                _businessTariff,
                tariffType);
        }

        /// <summary>
        /// Заполняет данные по блоку информации о тарифах за бесплатные проверки.
        /// </summary>
        private void FillFreeAutotekaChecks()
        {
            var period =
                FreeAutotekaChecksTariffPeriod.SelectedItem.DisplayName ?? string.Empty;

            // The Free column for free checks is always the placeholder, and no tariff data is
            // read.
            FreeAutotekaCheckLiteFreeTariff = NotSupportedZero;
            FreeAutotekaCheckFullFreeTariff = NotSupportedZero;

            // проверки для тарифа Start
            var tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.StartOld,
                period);
            FreeAutotekaCheckLiteStartTariff = GetLiteChecksCount(
                _startTariff,
                tariffType);
            FreeAutotekaCheckFullStartTariff = GetFullChecksCount(
                _startTariff,
                tariffType);

            tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.Comfort,
                period);
            FreeAutotekaCheckLiteComfortTariff = GetLiteChecksCount(
                _comfortTariff,
                tariffType);
            FreeAutotekaCheckFullComfortTariff = GetFullChecksCount(
                _comfortTariff,
                tariffType);

            tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.Business,
                period);
            FreeAutotekaCheckLiteBusinessTariff = GetLiteChecksCount(
                _businessTariff,
                tariffType);
            FreeAutotekaCheckFullBusinessTariff = GetFullChecksCount(
                _businessTariff,
                tariffType);
        }

        private void FillBuyAutotekaChecks()
        {
            var period =
                BuyAutotekaCheckFromGalralioTariffPeriod.SelectedItem.DisplayName ?? string.Empty;

            // для тарифа Free считаем цену не периода, а по умолчанию
            BuyAutotekaCheckLiteFreeTariff = GetBuyAutotekaChecksPrice(
                _freeTariff?.AdditionalLiteCheckPrice);
            BuyAutotekaCheckFullFreeTariff = GetBuyAutotekaChecksPrice(
                _freeTariff?.AdditionalFullCheckPrice);

            // проверки для тарифа Start
            var tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.StartOld,
                period);
            BuyAutotekaCheckLiteStartTariff = GetBuyAutotekaLiteChecksPrice(
                _startTariff,
                tariffType);
            BuyAutotekaCheckFullStartTariff = GetBuyAutotekaFullChecksPrice(
                _startTariff,
                tariffType);

            tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.Comfort,
                period);
            BuyAutotekaCheckLiteComfortTariff = GetBuyAutotekaLiteChecksPrice(
                _comfortTariff,
                tariffType);
            BuyAutotekaCheckFullComfortTariff = GetBuyAutotekaFullChecksPrice(
                _comfortTariff,
                tariffType);

            tariffType = GetTariffTypeEnum(
                TariffGroupTypeEnum.Business,
                period);
            BuyAutotekaCheckLiteBusinessTariff = GetBuyAutotekaLiteChecksPrice(
                _businessTariff,
                tariffType);
            BuyAutotekaCheckFullBusinessTariff = GetBuyAutotekaFullChecksPrice(
                _businessTariff,
                tariffType);
        }

        /// <summary>
        /// Обратиться к экшену заказа обратного звонка.
        /// </summary>
        /// <returns>Задача выполнения.</returns>
        private async Task ReturnCallAsync()
        {
            // Before the callback info arrives, or when the request returned null, a tap does
            // nothing and no analytics event is sent.
            if (_callbackCallInfo == null)
            {
                return;
            }

            // The analytics event is sent before navigation, so it is recorded even if showing the
            // popup fails.
            ClickstreamProvider.Instance.Send(new LorvitraTariffsHelpV0("tariff_comparison"));
            await NavigationManager.ShowReturnCallPopupPageAsync(
                new ReturnCallBackdropPageNavigationParameter(_callbackCallInfo));
        }

        #endregion Commands

        #endregion Methods

        #region Instant

        /// <summary>
        /// Доступность опции "Мгновенные показы" для тарифа "Free".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel InstantFreeTariff { get; }

        /// <summary>
        /// Доступность опции "Мгновенные показы" для тарифа "Start".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel InstantStartTariff { get; }

        /// <summary>
        /// Доступность опции "Мгновенные показы" для тарифа "Comfort".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel InstantComfortTariff { get; }

        /// <summary>
        /// Доступность опции "Мгновенные показы" для тарифа "Business".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel InstantBusinessTariff { get; }

        #endregion Instant

        #region Transitions

        /// <summary>
        /// Опция "Безлимитные переходы" для тарифа "Free".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel TransitionsFreeTariff { get; }

        /// <summary>
        /// Опция "Безлимитные переходы" для тарифа "Start".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel TransitionsStartTariff { get; }

        /// <summary>
        /// Опция "Безлимитные переходы" для тарифа "Comfort".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel TransitionsComfortTariff { get; }

        /// <summary>
        /// Опция "Безлимитные переходы" для тарифа "Business".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel TransitioinsBusinessTariff { get; }

        #endregion Transitions

        #region Notifications

        /// <summary>
        /// Доступность уведомлений об объявлениях за пределами тарифа для тарифа "Free".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel NotificationsFreeTariff { get; }

        /// <summary>
        /// Доступность уведомлений об объявлениях за пределами тарифа для тарифа "Start".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel NotificationsStartTariff { get; }

        /// <summary>
        /// Доступность уведомлений об объявлениях за пределами тарифа для тарифа "Comfort".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel NotificationsComfortTariff { get; }

        /// <summary>
        /// Доступность уведомлений об объявлениях за пределами тарифа для тарифа "Business".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel NotificationsBusinessTariff { get; }

        #endregion Notifications

        #region SavedSearches

        /// <summary>
        /// Лимит сохранённых поисков для тарифа Free.
        /// </summary>
        [Reactive]
        public int SavedSearchesFreeTariff { get; private set; }

        /// <summary>
        /// Лимит сохранённых поисков для тарифа Start.
        /// </summary>
        [Reactive]
        public int SavedSearchesStartTariff { get; private set; }

        /// <summary>
        /// Лимит сохранённых поисков для тарифа Comfort.
        /// </summary>
        [Reactive]
        public int SavedSearchesComfortTariff { get; private set; }

        /// <summary>
        /// Лимит сохранённых поисков для тарифа Business.
        /// </summary>
        [Reactive]
        public int SavedSearchesBusinessTariff { get; private set; }

        #endregion SavedSearches

        #region FreeAutoteka

        /// <summary>
        /// Команда расчета и отображения данных о бесплатных проверках Autoteka.
        /// </summary>
        public ICommand FillFreeAutotekaChecksCommand { get; }

        /// <summary>
        /// Переключатель типов заказов бесплатных проверок Autoteka.
        /// </summary>
        public ToggleControlViewModel FreeAutotekaChecksTariffPeriod { get; set; }

        /// <summary>
        /// Количество бесплатных проверок Autoteka LITE по тарифу Free.
        /// </summary>
        [Reactive]
        public string FreeAutotekaCheckLiteFreeTariff { get; set; }

        /// <summary>
        /// Количество бесплатных проверок Autoteka FULL по тарифу Free.
        /// </summary>
        [Reactive]
        public string FreeAutotekaCheckFullFreeTariff { get; set; }

        /// <summary>
        /// Количество бесплатных проверок Autoteka LITE по тарифу Стандарт.
        /// </summary>
        [Reactive]
        public string FreeAutotekaCheckLiteStartTariff { get; set; }

        /// <summary>
        /// Количество бесплатных проверок Autoteka FULL по тарифу Стандарт.
        /// </summary>
        [Reactive]
        public string FreeAutotekaCheckFullStartTariff { get; set; }

        /// <summary>
        /// Количество бесплатных проверок Autoteka LITE по тарифу Комфорт.
        /// </summary>
        [Reactive]
        public string FreeAutotekaCheckLiteComfortTariff { get; set; }

        /// <summary>
        /// Количество бесплатных проверок Autoteka FULL по тарифу Комфорт.
        /// </summary>
        [Reactive]
        public string FreeAutotekaCheckFullComfortTariff { get; set; }

        /// <summary>
        /// Количество бесплатных проверок Autoteka LITE по тарифу Бизнес.
        /// </summary>
        [Reactive]
        public string FreeAutotekaCheckLiteBusinessTariff { get; set; }

        /// <summary>
        /// Количество бесплатных проверок Autoteka FULL по тарифу Бизнес.
        /// </summary>
        [Reactive]
        public string FreeAutotekaCheckFullBusinessTariff { get; set; }

        #endregion FreeAutoteka

        #region Information

        /// <summary>
        /// Если не null - отображается блок помочь с выбором тарифа.
        /// </summary>
        [Reactive]
        public bool? IsChooseHelping { get; private set; }

        /// <summary>
        /// Заголовок текста блока.
        /// </summary>
        [Reactive]
        public string HelpBlockTitle { get; private set; }

        /// <summary>
        /// Текст блока.
        /// </summary>
        [Reactive]
        public string HelpBlockText { get; private set; }

        /// <summary>
        /// Команда для открытия страницы с образцом проверок.
        /// </summary>
        public ICommand OpenCheckReportsSampleCommand { get; }

        /// <summary>
        /// Команда отправки запроса на обратный звонок.
        /// </summary>
        public ICommand ReturnCallCommand { get; }

        #endregion Information

        #region BuyAutoteka

        /// <summary>
        /// Переключатель типов заказов платных проверок Autoteka.
        /// </summary>
        public ToggleControlViewModel BuyAutotekaCheckFromGalralioTariffPeriod { get; set; }

        /// <summary>
        /// Стоимость проверки Autoteka LITE по тарифу Free.
        /// </summary>
        [Reactive]
        public string BuyAutotekaCheckLiteFreeTariff { get; set; }

        /// <summary>
        /// Стоимость проверки Autoteka FULL по тарифу Free.
        /// </summary>
        [Reactive]
        public string BuyAutotekaCheckFullFreeTariff { get; set; }

        /// <summary>
        /// Стоимость проверки Autoteka LITE по тарифу Стандарт.
        /// </summary>
        [Reactive]
        public string BuyAutotekaCheckLiteStartTariff { get; set; }

        /// <summary>
        /// Стоимость проверки Autoteka FULL по тарифу Стандарт.
        /// </summary>
        [Reactive]
        public string BuyAutotekaCheckFullStartTariff { get; set; }

        /// <summary>
        /// Стоимость проверки Autoteka LITE по тарифу Комфорт.
        /// </summary>
        [Reactive]
        public string BuyAutotekaCheckLiteComfortTariff { get; set; }

        /// <summary>
        /// Стоимость проверки Autoteka FULL по тарифу Комфорт.
        /// </summary>
        [Reactive]
        public string BuyAutotekaCheckFullComfortTariff { get; set; }

        /// <summary>
        /// Стоимость проверки Autoteka LITE по тарифу Бизнес.
        /// </summary>
        [Reactive]
        public string BuyAutotekaCheckLiteBusinessTariff { get; set; }

        /// <summary>
        /// Стоимость проверки Autoteka FULL по тарифу Бизнес.
        /// </summary>
        [Reactive]
        public string BuyAutotekaCheckFullBusinessTariff { get; set; }

        /// <summary>
        /// Команда расчета и отображения данных о стоимости платных проверок Autoteka.
        /// </summary>
        public ICommand FillBuyAutotekaChecksCommand { get; }

        #endregion BuyAutoteka

        #region PreCheckedAutotekaFeed

        /// <summary>
        /// Доступность опции "Проверка заранее в лентах" для тарифа "Free".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel PreCheckedAutotekaFeedFreeTariff { get; }

        /// <summary>
        /// Доступность опции "Проверка заранее в лентах" для тарифа "Start".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel PreCheckedAutotekaFeedStartTariff { get; }

        /// <summary>
        /// Доступность опции "Проверка заранее в лентах" для тарифа "Comfort".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel PreCheckedAutotekaFeedComfortTariff { get; }

        /// <summary>
        /// Доступность опции "Проверка заранее в лентах" для тарифа "Business".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel PreCheckedAutotekaFeedBusinessTariff { get; }

        /// <summary>
        /// Команда перехода к описанию Заранее в лентах.
        /// </summary>
        public ICommand OpenSearchDescriptionCommand { get; }

        #endregion PreCheckedAutotekaFeed

        #region MarkedAndInspectionAccess

        /// <summary>
        /// Доступность опции "Доска выплат и проверка комплектации" для тарифа "Free".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel MarkedAndInspectionAccessFreeTariff { get; }

        /// <summary>
        /// Доступность опции "Доска выплат и проверка комплектации" для тарифа "Start".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel MarkedAndInspectionAccessStartTariff { get; }

        /// <summary>
        /// Доступность опции "Доска выплат и проверка комплектации" для тарифа "Comfort".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel MarkedAndInspectionAccessComfortTariff { get; }

        /// <summary>
        /// Доступность опции "Доска выплат и проверка комплектации" для тарифа "Business".
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel MarkedAndInspectionAccessBusinessTariff { get; }

        #endregion MarkedAndInspectionAccess

        #region CreditCommissionProfitPercent

        /// <summary>
        /// Переключатель типов заказов.
        /// </summary>
        public ToggleControlViewModel CreditCommissionProfitPercentTariffPeriod { get; set; }

        /// <summary>
        /// Комиссия кредитора за привлечение клиентов для тарифа Free.
        /// </summary>
        [Reactive]
        public string CreditCommissionProfitPercentFreeTariff { get; set; }

        /// <summary>
        /// Комиссия кредитора за привлечение клиентов для тарифа Start.
        /// </summary>
        [Reactive]
        public string CreditCommissionProfitPercentStartTariff { get; set; }

        /// <summary>
        /// Комиссия кредитора за привлечение клиентов для тарифа Comfort.
        /// </summary>
        [Reactive]
        public string CreditCommissionProfitPercentComfortTariff { get; set; }

        /// <summary>
        /// Комиссия кредитора за привлечение клиентов для тарифа Business.
        /// </summary>
        [Reactive]
        public string CreditCommissionProfitPercentBusinessTariff { get; set; }

        /// <summary>
        /// Команда расчета и отображения данных, связанных с комиссией кредитора.
        /// </summary>
        public ICommand FillCreditCommissionProfitPercentCommand { get; }

        /// <summary>
        /// Команда для открытия страницы с описанием платного модуля.
        /// </summary>
        public ICommand OpenCreditPageCommand { get; }

        #endregion CreditCommissionProfitPercent

        #region DiscountPercent

        /// <summary>
        /// Меняет скидку по промокоду из кабинета.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel DiscountPercentFreeTariff { get; }

        /// <summary>
        /// Меняет скидку по промокоду из кабинета.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel DiscountPercentStartTariff { get; }

        /// <summary>
        /// Меняет скидку по промокоду из кабинета.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel DiscountPercentComfortTariff { get; }

        /// <summary>
        /// Меняет скидку по промокоду из кабинета.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel DiscountPercentBusinessTariff { get; }

        #endregion DiscountPercent

        #region AuctionDiscountPercent

        /// <summary>
        /// Размер скидки с аукциона для тарифа Free.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel AuctionDiscountPercentFreeTariff { get; }

        /// <summary>
        /// Размер скидки с аукциона для тарифа Start.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel AuctionDiscountPercentStartTariff { get; }

        /// <summary>
        /// Размер скидки с аукциона для тарифа Comfort.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel AuctionDiscountPercentComfortTariff { get; }

        /// <summary>
        /// Размер скидки с аукциона для тарифа Business.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel AuctionDiscountPercentBusinessTariff { get; }

        #endregion AuctionDiscountPercent

        #region SchoolDiscountPercent

        /// <summary>
        /// Размер скидки из учебного центра Free.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel SchoolDiscountPercentFreeTariff { get; }

        /// <summary>
        /// Размер скидки из учебного центра для тарифа Start.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel SchoolDiscountPercentStartTariff { get; }

        /// <summary>
        /// Размер скидки из учебного центра для тарифа Comfort.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel SchoolDiscountPercentComfortTariff { get; }

        /// <summary>
        /// Размер скидки из учебного центра для тарифа Business.
        /// </summary>
        public OptionSupportedTrueFalseIconFontViewModel SchoolDiscountPercentBusinessTariff { get; }

        #endregion SchoolDiscountPercent
    }
}
