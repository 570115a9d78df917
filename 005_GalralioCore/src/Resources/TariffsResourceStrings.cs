/*
 * Holds the fixed Russian texts of the tariff screens: plan descriptions, period labels, the info
 * sheet listing what a tariff includes, purchase notes and popup texts. Values with {0}-style
 * placeholders, whether or not the name ends in Format, need arguments from composite formatting;
 * the rest are shown as they are. Many texts join short words to the next one with U+00A0 no-break
 * spaces, so a wrap never leaves such a word alone at a line end, and some force breaks with \n.
 */
namespace Galralio.Core.Resources
{
    /// <summary>
    /// Being const, each text is copied into every compiled caller, so an edit reaches them only
    /// after they are rebuilt.
    /// </summary>
    public static class TariffsResourceStrings
    {
        #region Тарифы
        /// <summary>
        /// The argument for {0} is followed by a fixed per-30-days suffix, e.g. an argument of 990
        /// gives "990/30 дней".
        /// </summary>
        public const string SectionPriceFormat = "{0}/30 дней";
        /// <summary>
        /// The card descriptions break lines with \n, while the matching Popup texts carry the same
        /// words joined by plain spaces, so a wording change belongs in both.
        /// </summary>
        public const string StartDescription = "Хорошее начало с\u00A0мгновенной\nвыдачей объявлений по\u00A0нескольким\nсохранённым поискам";
        public const string ComfortDescription = "Продолжите работу, вооружась\nотчётами Автотеки";
        public const string BusinessDescription = "Используйте ленту поиска\nс\u00A0уже проверенными Автотекой\nобъявлениями из\u00A0Авито";
        public const string StartPopupDescription = "Хорошее начало с\u00A0мгновенной выдачей объявлений по\u00A0нескольким сохранённым поискам";
        public const string ComfortPopupDescription = "Продолжите работу, вооружась отчётами Автотеки";
        public const string BusinessPopupDescription = "Используйте ленту поиска с\u00A0уже проверенными Автотекой объявлениями из\u00A0Авито";
        /// <summary>
        /// Period labels are complete texts rather than formats, so each shown duration needs its
        /// own constant.
        /// </summary>
        public const string OneDay = "1 день";
        public const string OneWeek = "1 неделя";
        public const string SevenDays = "7 дней";
        public const string OneMonth = "30 дней";
        public const string ThreeMonth = "90 дней";
        public const string SixMonth = "6 месяца";
        public const string TwelveMonth = "12 месяца";
        public const string Hit = "ХИТ";

        #region Инфо шторка
        /// <summary>
        /// The four section headings that follow are written in capitals in the value itself, with
        /// no text transform needed.
        /// </summary>
        public const string InfoTitle = "В тарифе доступны:";
        public const string SearchTitle = "ПОИСК";
        public const string ChecksTitle = "ПРОВЕРКА АВТО";
        public const string AdditionalTitle = "ДОПОЛНИТЕЛЬНО";
        public const string BonusTitle = "БОНУСЫ ОТ GALRALIO";

        /// <summary>
        /// Features come as Title, Difference and Description groups; the Difference text states
        /// the contrasting limit, e.g. a 3-hour delay against instant delivery.
        /// </summary>
        public const string SearchDurationTitle = "Моментальная выдача объявлений";
        public const string SearchDurationDifference = "Задержка в\u00A03 часа";
        public const string SearchDurationDescription = "Объявления отображаются в\u00A0ленте поиска в\u00A0момент публикации на\u00A0сайте источника";

        public const string UnlimitedAccessTitle = "Неограниченный доступ к\u00A0объявлениям";
        public const string HideProfSellersAdvertTitle = "Скрытие объявлений профессиональных продавцов";
        public const string HideProfSellersAdvertDescription = "Возможность исключать объявления, определенные как объявления от\u00A0профессиональных продавцов";
        public const string HideProfSellersAdvertDifference = "Нет разделения между объявлениями частных и\u00A0профессиональных продавцов ";

        /// <summary>
        /// The name says Format, but the value has no placeholder, so formatting it returns the
        /// text unchanged.
        /// </summary>
        public const string SearchClicksDifferenceFormat = "Есть ограничения";
        public const string UnlimitedAccessDescription = "Нет ограничений к контактным данным продавца и безлимитные переходы на\u00A0сайты объявлений";

        public const string SearchNotificationsTitle = "Уведомления: почта, пуши, телеграм-бот";
        public const string SearchNotificationsDifference = "Нет уведомлений";
        public const string SearchNotificationsDescription = "Возможность получать уведомления по\u00A0объявлениям и использовать телеграм-бот";

        /// <summary>
        /// {0} comes before the \n, so the count stays on the first line and the noun wraps to the
        /// second; 5 gives "5 сохранённых" then "поисков".
        /// </summary>
        public const string SearchCountTitleFormat = "{0} сохранённых\nпоисков";
        public const string SearchCountDifferenceFormat = "{0} сохранённых поиска";
        public const string SearchCountDescription = "Можно применить несколько сохранённых поисков одновременно";

        public const string MarketAndInspectionAccessTitle = "Доступ к\u00A0вкладке «Рынок»";
        public const string MarketAndInspectionAccessDesc = "Возможность проанализировать рынок по\u00A0выбранному автомобилю и провести диагностику автомобиля, сохранив данные об\u00A0авто в\u00A0системе";
        public const string MarketAndInspectionAccessDifference = "Нет доступа";
        public const string MarketAndInspectionAccessDescription = "Есть возможность проанализировать рынок по\u00A0выбранному автомобилю";

        /// <summary>
        /// {0:##0.##} prints at least one integer digit and at most two decimals, dropping trailing
        /// zeros and using the current culture's separator: 2 gives 2, 1.5 gives 1.5, 1.256 gives
        /// 1.26. The % follows the closing brace, so it is literal and the value is not multiplied
        /// by 100.
        /// </summary>
        public const string CreditCommissionTitleFormat = "Увеличенная комиссия с\u00A0выданного кредита - {0:##0.##}%";
        public const string CreditCommissionDifferenceFormat = "Комиссия {0:##0.##}%";

        public const string PromoBonusTitle = "Промокод на\u00A0продление тарифа";
        public const string PromoBonusTitleDesc = "При продлении тарифа до\u00A0его окончания вы\u00A0можете купить новый со\u00A0скидкой";

        public const string AuctionTitle = "Скидка на доступ к\u00A0Авито Аукциону";
        public const string AuctionDesc = "При покупке тарифа на 30 или 90 дней";

        /// <summary>
        /// Uses the same ##0.## pattern as the commission texts, so 10 is shown as 10%.
        /// </summary>
        public const string PromoBonusTitleFormat = "Промокод на продление тарифа со\u00A0скидкой {0:##0.##}%";
        public const string PromoBonusDescription = "Вы можете купить любой новый тариф со\u00A0скидкой до\u00A0окончания текущего тарифа";

        public const string SchoolTitle = "Скидка на\u00A0обучение";
        public const string SchoolDescription = "Действует на\u00A0все образовательные курсы Galralio, пока активен тариф на\u00A030\u00A0или\u00A090\u00A0дней.";

        /// <summary>
        /// Plain {0} applies no numeric pattern, so the argument appears as its default string
        /// form.
        /// </summary>
        public const string SchoolTitleFormat = "Скидка {0}% на обучение";

        public const string PreCheckedTapeTitle = "Объявления из\u00A0Авито с\u00A0предпроверкой от\u00A0Автотеки";
        public const string PreCheckedTapeBadge = "эксклюзив";

        public const string ChecksPriceTitle = "Выгодная цена отчётов Автотеки через Galralio";
        public const string ChecksPriceBadge = "ещё выгоднее";

        public const string CompareChecksTitle = "Отчёты от\u00A0Автотеки";
        public const string AvailableChecksTitle = "Доступны отчёты от\u00A0Автотеки";
        public const string FreeChecksDesc = "Доступны краткие отчёты - Автотека Lite и полные отчёты Автотеки. Неиспользованные проверки спишутся после окончания тарифа";
        public const string FreeChecksBadge = "ещё больше";

        public const string AutotekaLite = "Автотека Lite (краткий отчёт)";
        public const string AutotekaHard = "Автотека (полный отчёт)";

        public const string AutotekaInfoFirst = "Чистота авто видна прямо в\u00A0ленте";
        public const string AutotekaInfoSecond = "Оценка по 7 ключевым параметрам: от\u00A0ДТП до количества владельцев";
        public const string AutotekaInfoFourth = "Фильтры по ДТП, залогу, оригиналу ПТС, скрученному пробегу, работе в\u00A0такси и\u00A0каршеринге на основе данных из Автотеки";
        public const string ViewSampleReports = "Смотреть примеры отчётов";
        public const string More = "Подробнее";

        public const string PurchaseAttentionInfo = "Новый тариф активируется после завершения текущего тарифа";

        public const string BuyAutotekaChecksPrice = "Цена отчётов Автотеки через Galralio";
        public const string BuyAutotekaChecksPriceDesc = "Выгодная цена при\u00A0покупке кратких отчётов - Автотеки Lite и\u00A0полных отчётов Автотеки через Galralio";
        #endregion

        /// <summary>
        /// Same text as PreCheckedTapeTitle, yet a separate constant, so editing one leaves the
        /// other unchanged.
        /// </summary>
        public const string PreCheckedAutotekaInfo = "Объявления из\u00A0Авито с\u00A0предпроверкой от\u00A0Автотеки";
        public const string PreCheckedAutotekaDesc = "Лента поиска с\u00A0уже проверенными Автотекой объявлениями из\u00A0Авито. Есть возможность исключить из\u00A0ленты объявления с\u00A0плохой Автотекой по\u00A0разным параметрам, а\u00A0также подключить пуш-уведомления и\u00A0телеграм-бот с\u00A0отображением проверки Автотеки";

        public const string Additionaly = "Дополнительно";
        public const string AlreadyBought = "Уже куплено";
        public const string Description = "Подписка, с которой вы мгновенно узнаете о\u00A0появлении нужных авто.";
        public const string SubscriptionsInfo = "Что входит в подписку";

        public const string Description1 = "Инструменты быстрого поиска";
        public const string Description2 = "Моментальная выдача объявлений";
        public const string Description3 = "Уведомления: пуши, письма, телеграм-бот";

        public const string ActivateTrial = "Активировать пробный период";

        public const string AdditionalOptions = "Можно докупить";
        public const string AdditionalOptionsTrial = "Можно докупить на\u00A0купленном\u00A0тарифе";
        public const string Promocodes = "% Промокоды";
        public const string AdditionalOptionsDescription = "Усильте тариф и сэкономьте на проверках";
        public const string From = "от";

        public const string OldTariffInfoDescription = "Тарифы обновились\u00A0— теперь их\u00A0два. Ваш текущий будет действовать до\u00A0конца срока, а\u00A0потом отправится в\u00A0архив";
        #endregion

        #region Попапы
        /// <summary>
        /// {0} takes the discount and the % after it is literal text.
        /// </summary>
        public const string DiscountAuctionTitle = "Скидка {0}% на доступ к\u00A0Авито Аукциону";
        /// <summary>
        /// Needs three arguments in order: the offered price, the price it replaces and the number
        /// of days; string.Format throws FormatException when fewer are supplied.
        /// </summary>
        public const string DiscountAuctionDescription = "{0} вместо {1} за {2} дней. На\u00A0аукционе только ликвидные авто от\u00A0частников.";
        #endregion
    }
}
