using Galralio.Core.Enums;
using Galralio.Core.Extensions;

namespace Galralio.Core.Models.RestResponses.Account
{
    public class NewTariffModel : BaseModel
    {
        /// <summary>
        /// Backing field, because Code's setter also updates Type.
        /// </summary>
        private string _code;

        /// <summary>
        /// Текущая цена
        /// </summary>
        public int CurrentPrice => PriceWithDiscount > 0 ? PriceWithDiscount.Value : Price;

        /// <summary>
        /// Цена до скидки
        /// </summary>
        public int? OldPrice => Price > CurrentPrice ? Price : null;

        /// <summary>
        /// Цена без аукциона
        /// </summary>
        public int Price { get; set; }

        /// <summary>
        /// Цена с аукционом
        /// </summary>
        public int? PriceWithDiscount { get; set; }

        /// <summary>
        /// Discount percent as sent by the server; CurrentPrice does not use it.
        /// </summary>
        public int DiscountPercent { get; set; }

        /// <summary>
        /// Кол-во доступных фильтров
        /// </summary>
        public int? MaxFilterCount { get; set; }

        public bool Instant { get; set; }

        public bool MarketAccess { get; set; }

        public bool InspectionAccess { get; set; }

        public bool SelectionAccess { get; set; }

        public bool BelowMarketAccess { get; set; }
        
        public bool PreCheckedTape { get; set; }

        /// <summary>
        /// Кол-во lite проверок(автотека)
        /// </summary>
        public int LiteChecksCount { get; set; }

        /// <summary>
        /// Кол-во full проверок(автотека)
        /// </summary>
        public int FullChecksCount { get; set; }

        /// <summary>
        /// Null click count with InfinityClickCount set means unlimited clicks.
        /// </summary>
        public int? ClickCount { get; set; }

        public int? TariffDurationDays { get; set; }
        public int? TariffEndDays { get; set; }
        
        public string Duration { get; set; }

        public bool IsOld { get; set; }

        public bool CanBuy { get; set; }

        /// <summary>
        /// Цена за Lite проверку
        /// </summary>
        public int AdditionalLiteCheckPrice { get; set; }

        /// <summary>
        /// Цена за Full проверку
        /// </summary>
        public int AdditionalFullCheckPrice { get; set; }

        /// <summary>
        /// Динамическая скидка школы с тарифом
        /// </summary>
        public int SchoolDiscountPercent { get; set; }

        public bool NotificationsEnabled { get; set; }

        /// <summary>
        /// Бесконечное кол-во кликов(для тарифа школы)
        /// </summary>
        public bool InfinityClickCount { get; set; }

        /// <summary>
        /// Бонусная инфо для тарифа (например 100 ЛАйт бонусных + полный отчет) для 15 тв
        /// </summary>
        public string BonusTitle { get; set; }

        /// <summary>
        /// Setting Code also sets Type, so JSON must deliver Code for Type to be filled.
        /// </summary>
        public string Code
        {
            get => _code;
            set
            {
                _code = value;

                // Type stays as it was (the default at first) when Code is null or does not parse,
                // and a later bad value keeps the earlier Type.
                if (_code != null && _code.TryParseStringValueToEnum(out TariffTypeEnum type))
                    Type = type;
            }
        }

        /// <summary>
        /// Private setter: the only way in is through Code.
        /// </summary>
        public TariffTypeEnum Type { get; private set; }

        /// <summary>
        /// Цена за день
        /// </summary>
        public int PriceByDay { get; set; }

        /// <summary>
        /// Кэшбек в процентах при подходящей скидке по промокоду
        /// </summary>
        public decimal? PromocodeCashbackPercent { get; set; }

        /// <summary>
        /// Процент дохода продавца с комиссий от партнерской системы кредитования
        /// </summary>
        public decimal? CreditCommissionProfitPercent { get; set; }

        /// <summary>
        /// Store product id for an in-app purchase; may be null.
        /// </summary>
        public string InAppPurchaseProductId { get; set; }
    }
}
