using System.Collections.Generic;

namespace Galralio.Core.Models.RestResponses.Account
{
    public class NewTariffsResponse
    {
        /// <summary>
        /// Тип скидки. DEPRICATED
        /// </summary>
        public int DiscountType { get; set; }

        /// <summary>
        /// Группы тарифов
        /// </summary>
        public List<NewTariffsGroupModel> TariffGroups { get; set; }

        /// <summary>
        /// Тариф для услуги отложенная публикация(Dorvira) [DEPRECATED]
        /// </summary>
        public DelayService DelayService { get; set; }

        /// <summary>
        /// Базовый тариф (для мобилы 0)
        /// </summary>
        public NewTariffModel FreeTariff { get; set; }

        /// <summary>
        /// Процент скидки на тариф
        /// </summary>
        public int? PercentDiscount { get; set; }

        /// <summary>
        /// Баланс пользователя
        /// </summary>
        public int Balance { get; set; }

        /// <summary>
        /// Base tariff; separate from FreeTariff.
        /// </summary>
        public NewTariffModel BaseTariff { get; set; }
        /// <summary>
        /// Null means the server did not say whether a demo period applies.
        /// </summary>
        public bool? CanApplyDemoPeriod { get; set; }

        /// <summary>
        /// Процент скидки тарифа из механики аукциона
        /// </summary>
        public int? AuctionPercentDiscount { get; set; }

        /// <summary>
        /// Максимальная скидка для пакетов 3 месяца
        /// </summary>
        public int? ThreeMonthsMaxPercentDiscount { get; set; }
    }
}
