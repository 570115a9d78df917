using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.Models.RestResponses.Services;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Account
{
    /// <summary>
    /// My profile dto
    /// </summary>
    public class MyProfileDto
    {
        /// <summary>
        /// User identifier
        /// </summary>
        public int Id { get; set; }
        
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Phone
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// AdditionalPhone
        /// </summary>
        public string AdditionalPhone { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// E-mail
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Position
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// ShopId
        /// </summary>
        public int? ShopId { get; set; }

        /// <summary>
        /// TelegramEnabled
        /// </summary>
        public bool TelegramEnabled { get; set; }

        /// <summary>
        /// DiffPercent
        /// </summary>
        public bool DiffPercent { get; set; }

        /// <summary>
        /// TimeZoneDiff
        /// </summary>
        public int TimeZoneDiff { get; set; }

        /// <summary>
        /// BaseTimeZone
        /// </summary>
        public int BaseTimeZone { get; set; }

        /// <summary>
        /// TelegramNotifyImage
        /// </summary>
        public bool TelegramNotifyImage { get; set; }

        /// <summary>
        /// User rights
        /// </summary>
        public string[] Rights { get; set; }

        /// <summary>
        /// Is the user a shop admin
        /// </summary>
        public bool IsShopAdmin { get; set; }

        /// <summary>
        /// IgnoreDublicates
        /// </summary>
        public bool IgnoreDublicates { get; set; }
        
        /// <summary>
        /// Баланс пользователя
        /// </summary>
        public double? Balance { get; set; }
        
        /// <summary>
        /// Тариф пользователя
        /// </summary>
        public UserTariffDto UserTarif { get; set; }

        /// <summary>
        /// Регион поиска пользователя
        /// </summary>
        public DictionaryItemModelDto2 Settlement { get; set; }

        /// <summary>
        /// Отложенные тарифы пользователя
        /// </summary>
        [JsonPropertyName("defferedTariffs")]
        public UserTariffDto2[] DeferredTariffs { get; set; }
        
        /// <summary>
        /// Активный промокод
        /// </summary>
        public PromoCodeModel ActivePromocode { get; set; }
        
        /// <summary>
        /// Пакеты Автотеки
        /// </summary>
        public AutotekaPackagesModel[] AutotekaPackages { get; set; }
    }
}
