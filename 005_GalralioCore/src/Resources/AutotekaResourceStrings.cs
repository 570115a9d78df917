/*
 * Supplies fixed Russian UI text for buying, updating and describing a vehicle-history report sold
 * in a short Lite tier and a full tier. Each static getter returns the same literal on every call,
 * so there is no state, lookup or culture switch. Most texts come in Lite/full pairs that callers
 * choose between by tier. The checklist properties hold semicolon-separated item lists that the
 * caller splits, and the full lists repeat the Lite items, so changing one item means changing it
 * in every list that repeats it.
 */
namespace Galralio.Core.Resources {
    public static class AutotekaResourceStrings {
        public static string CheckReportSampleAutotekaLite
        {
            get { return @"Пример отчета Автотеки Lite"; }
        }
        public static string CheckReportSampleAutotekaFull
        {
            get { return @"Пример отчета Автотеки"; }
        }
        public static string BuyAutotekaLite
        {
            get { return @"Купить Автотеку Lite"; }
        }
        /// <summary>
        /// A second wording of the Lite purchase item, phrased as a report name rather than a buy
        /// action; BuyAutotekaFull2 is its full-tier counterpart.
        /// </summary>
        public static string BuyAutotekaLite2
        {
            get { return @"Отчет Автотеки Lite"; }
        }
        public static string AutotekaLiteDescription
        {
            get { return @"Краткий отчет Автотеки"; }
        }
        public static string BuyAutotekaFull
        {
            get { return @"Купить Автотеку"; }
        }
        public static string BuyAutotekaFull2
        {
            get { return @"Отчет Автотеки"; }
        }
        public static string AutotekaFullDescription
        {
            get { return @"Полный отчет Автотеки"; }
        }
        /// <summary>
        /// Tells the user that a Lite report cannot later be upgraded and that the full report has
        /// to be ordered separately.
        /// </summary>
        public static string AutotekaBuyDisclaimer
        {
            get { return @"Заказав отчет Автотеки Lite, нельзя будет улучшить его до полной версии отчёта. Необходимо будет заказать полный отчет Автотеки отдельно."; }
        }
        public static string UpdateAutoteka
        {
            get { return @"Обновить Автотеку"; }
        }
        public static string UpdateAutotekaLite
        {
            get { return @"Обновить Автотеку Lite"; }
        }
        public static string AutotekaMileageDescription
        {
            get { return "В автотеке Lite история пробега только по\u00A0данным ТО, в\u00A0полном отчете Автотеки — полная история пробега"; }
        }
        public static string WhatsInAutotekaLite
        {
            get { return @"Что входит в отчет Автотеки Lite?"; }
        }
        public static string WhatsInAutotekaFull
        {
            get { return @"Что входит в отчет Автотеки?"; }
        }
        public static string Lite
        {
            get { return @"Lite"; }
        }
        public static string AutotekaLiteCheckInfo
        {
            get { return @"Это краткий отчет Автотеки Lite, полный отчет вы можете приобрести отдельно от 70 ₽ через Galralio"; }
        }
        /// <summary>
        /// Seven items: a leading technical-specifications item followed by the six items of
        /// AutotekaLiteChecksInfo, in the same order.
        /// </summary>
        public static string AutotekaLiteChecksInfo2
        {
            get { return @"Технические характеристики;История владения;Участие в ДТП;О розыске, залогах и ограничениях;Данные тех.осмотра и ОСАГО;Использование в такси/каршеринге;История пробега по данным ТО"; }
        }
        /// <summary>
        /// Fifteen items: all of AutotekaLiteChecksInfo2 followed by the eight items of
        /// AutotekaFullChecksInfo; items that follow a "; " separator keep their leading space
        /// after splitting unless the caller trims them.
        /// </summary>
        public static string AutotekaFullChecksInfo2
        {
            get { return @"Технические характеристики;История владения;Участие в ДТП;О розыске, залогах и ограничениях;Данные тех.осмотра и ОСАГО;Использование в такси/каршеринге;История пробега по данным ТО;Полная история пробега;История размещения на Авито;Данные отзыв. компаний, таможни;Данные об участии в аукционах;Данные диагностики; Инф. о страховых выплатах; Электронный ПТС;Стоимость ремонта"; }
        }
        public static string AutotekaLiteChecksInfo
        {
            get { return @"История владения;Участие в ДТП;О розыске, залогах и ограничениях;Данные тех.осмотра и ОСАГО;Использование в такси/каршеринге;История пробега по данным ТО"; }
        }
        /// <summary>
        /// Only the eight items that the full report adds over Lite, in the same order as the tail
        /// of AutotekaFullChecksInfo2.
        /// </summary>
        public static string AutotekaFullChecksInfo
        {
            get { return @"Полная история пробега;История размещения на Авито;Данные отзыв. компаний, таможни;Данные об участии в аукционах;Данные диагностики; Инф. о страховых выплатах; Электронный ПТС;Стоимость ремонта"; }
        }
        public static string EnterVinOrNumberInToTheFieldAbove {
            get { return @"Введите VIN, госномер или номер кузова в поле выше"; }
        }
        public static string SelectAutotekaReport {
            get { return @"Выберите отчет Автотеки Lite или Автотеки"; }
        }
        public static string GetReport
        {
            get { return @"Получите отчет"; }
        }
        public static string AutotekaLite
        {
            get { return @"Автотека Lite"; }
        }
        public static string AutotekaFull
        {
            get { return @"Автотека"; }
        }
        /// <summary>
        /// Inflected case forms of the two tier names, for use inside a longer sentence, unlike the
        /// base forms in AutotekaLite and AutotekaFull above.
        /// </summary>
        public static string AutotekaLite2
        {
            get { return @"Автотеки Lite"; }
        }
        public static string AutotekaFull2
        {
            get { return @"Автотеки"; }
        }
        public static string AllInformationFromAutotekaLite
        {
            get { return @"Вся информация из Автотеки Lite"; }
        }
        public static string AutotekaLiteReportDescription
        {
            get { return @"Краткий отчет от Автотеки"; }
        }
        public static string AutotekaFullReportDescription
        {
            get { return @"Полный отчет от Автотеки"; }
        }
        public static string AutotekaLiteCheckName
        {
            get { return @"Краткие отчеты - Автотека Lite"; }
        }
    }
}
