using System;
using System.Text.Json.Serialization;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.EcoOffer;
using Galralio.Core.Models.RestResponses.ConstantsModels;

namespace Galralio.Core.Models.RestResponses.Account
{
    /// <summary>
    /// Account, feature-flag and tariff state for the current user.
    /// </summary>
    public class UserInfoModel
    {
        /// <summary>
        /// Identity fields for the signed-in user.
        /// </summary>
        public int UserId { get; set; }
        public string ClientVersion { get; set; }
        public string Username { get; set; }
        public string Phone { get; set; }
        public int DayCount { get; set; }
        public bool IsAdmin { get; set; }
        public string[] Rights { get; set; }

        /// <summary>
        /// Null means the server sent no value.
        /// </summary>
        public bool? IsAuctionEnable { get; set; } 
        
        /// <summary>
        /// Признак что есть доступ к авиторовский калькулятор кредита
        /// </summary>
        public bool ShowCredit { get; set; }

        /// <summary>
        /// Total credit commission as an int; null when not provided.
        /// </summary>
        public int? CreditTotalCommissionFee { get; set; }

        /// <summary>
        /// CheckCount and LiteChecksCount, and likewise the Full pair, are separate fields; keep
        /// both when changing the contract.
        /// </summary>
        public int? CheckCount { get; set; }
        public int? CheckCountFull { get; set; }
        public int? LiteChecksCount { get; set; }
        public int? FullChecksCount { get; set; }
        public int? TariffId { get; set; }
        public decimal? Balance { get; set; }
        public bool SearchPushEnabled { get; set; }

        public ConstantModel[] FavoriteStatuses { get; set; }

        /// <summary>
        /// Бесплатный тариф
        /// </summary>
        [JsonPropertyName("IsFreeTarif")]
        public bool? IsFreeTariff { get; set; }

        /// <summary>
        /// Bound to a camelCase JSON name, unlike the other fields.
        /// </summary>
        [JsonPropertyName("minVersionForXamarinAndroid")]
        public string MinVersionDroid { get; set; }

        /// <summary>
        /// Bound to a camelCase JSON name, unlike the other fields.
        /// </summary>
        [JsonPropertyName("minVersionForXamarinIos")]
        public string MinVersionIos { get; set; }

        /// <summary>
        /// DEPRICATED
        /// </summary>
        public BaseModel Shop { get; set; }

        /// <summary>
        /// Макс кол-во фильтров
        /// </summary>
        public int MaxFilterCount { get; set; }

        /// <summary>
        /// A single string, not an array.
        /// </summary>
        public string BuildsWithDisabledPurchases { get; set; }
        public bool? EnableAutoteka { get; set; }
        public bool? EnableAutotekaFeed { get; set; }
        public bool? ShowAutotekaFeed { get; set; }
        public bool? DisableOldTariffs { get; set; }
        public bool? IsForeignIp { get; set; }
        public bool? IsDorviraAuctionEnable { get; set; }
        public string DorviraAuctionBidRegions { get; set; }
        public DorviraAuctionLastBidStatus DorviraAuctionLastBidStatus { get; set; }

        /// <summary>
        /// Признак вкл\выкл отложенной публикации
        /// </summary>
        public bool? DelayOn { get; set; }

        /// <summary>
        /// Возможна ли отложенно искать
        /// </summary>
        public bool? DelayAvailable { get; set; }

        /// <summary>
        /// Null when the region is unknown.
        /// </summary>
        public int? RegionId { get; set; }
        
        /// <summary>
        /// Использовать оценку
        /// </summary>
        public bool? UseImv { get; set; }
        
        /// <summary>
        /// Включить доп опцию apple pay для ios
        /// </summary>
        public bool? UseApplePay { get; set; }

        /// <summary>
        /// Есть доступ к редактированию использования оценки
        /// </summary>
        public bool? CanEditUseImv { get; set; }

        /// <summary>
        /// Показывать бейдж
        /// </summary>
        public bool? ShowBadge { get; set; }

        /// <summary>
        /// Admin rights flag, separate from IsAdmin.
        /// </summary>
        public bool IsSuperAdmin { get; set; }
        
        public string Email { get; set; }
        public UserAgreementDto AgreementInfo { get; set; }

        /// <summary>
        /// Можно покрутить колесе за оффер
        /// </summary>
        public bool CanSpinWheelOfFortune { get; set; }

        /// <summary>
        /// Дата и время, когда сервис будет отключен для авито
        /// </summary>
        public DateTime? DorviraPrePublishChangesDate { get; set; }

        /// <summary>
        /// Можно ли принимать оплату с карты
        /// </summary>
        public bool? CanUseBankCardPayment { get; set; }

        /// <summary>
        /// Задержка попадания в поиск
        /// Встали на распознавание капчи - диалоги - отключаем на эту задержку - опрашиваем боту - обновляем в api
        /// </summary>
        public int? DorviraPrePublishDelayMinutes { get; set; }

        /// <summary>
        /// Текущее время сервера в UTC для установки часов на клиенте
        /// </summary>
        public DateTimeOffset? ServerTimeUtc { get; set; }

        /// <summary>
        /// Кол-во доступных марок для выбора (платные) [DEPRICATED в V1]
        /// </summary>
        public int PaidTariffBrandsCount { get; set; }
        
        /// <summary>
        /// Кол-во доступных марок для выбора (бесплатные) [DEPRICATED в V1]
        /// </summary>
        public int FreeTariffBrandsCount { get; set; }

        /// <summary>
        /// Доступно сохранение в гараж
        /// </summary>
        public bool? IsGarageEnabled { get; set; }
        
        /// <summary>
        /// Null means the server sent no value.
        /// </summary>
        public bool? PaymentsDisabled { get; set; }

        /// <summary>
        /// ID анкеты по UX фидбеку для пользователя
        /// </summary>
        public string LantaRoId { get; set; }

        /// <summary>
        /// Wheel types the user may spin.
        /// </summary>
        public WheelFortuneType[] AllowWheelFortunes { get; set; }
        
        /// <summary>
        /// Настройки вывода фида (сетка или лента)
        /// </summary>
        public SearchViewFeed? ViewSearchFeed { get; set; }
        
        /// <summary>
        /// Альтернативный блок фильтров в фиде
        /// </summary>
        public bool? FilterEntryPointTest { get; set; }

        /// <summary>
        /// Список фич
        /// </summary>
        public string[] Features { get; set; }

        /// <summary>
        /// Lite offer data; may be null.
        /// </summary>
        public LiteEcoOfferDto LiteEcoOffer { get; set; }
       
        /// <summary>Тест нового бустера для Dorvira Аукциона</summary>
        public bool? AllowDorviraAuctionTest { get; set; } 
        
        /// <summary>
        /// Показ всплывающих подсказок по флагу
        /// </summary>
        public TooltipOnboardings? Onboardings { get; set; }
        /// <summary>
        /// Dorvira auction state and its end date; both are nullable.
        /// </summary>
        public DorviraAuctionActiveState? DorviraAuctionActiveState { get; set; }
        public DateTime? DorviraAuctionEndDate { get; set; }
        public AppBadges Badges { get; set; }
    }
}
