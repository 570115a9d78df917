using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Mobile
{
    /// <summary>
    /// Описывает модель для описания константных значений на клиенте
    /// </summary>
    public class MobileConstantsDto : IMinAppVersion
    {
        /// <summary>
        /// Ссылка с информацией по лицензионному соглашению
        /// </summary>
        public string TermsOfUse { get; set; }
    
        /// <summary>
        /// Ссылка с информацией об правилах обработки персональных данных
        /// </summary>
        public string PrivacyPolicy { get; set; }

        public string ContractOfSale { get; set; }

        /// <summary>
        /// The JSON names differ from the property names; the wire format uses the
        /// "...ForXamarin..." names.
        /// </summary>
        [JsonPropertyName("MinVersionForXamarinIos")]
        public string MinVersionIos { get; set; }

        [JsonPropertyName("MinVersionForXamarinAndroid")]
        public string MinVersionAndroid { get; set; }

        [JsonPropertyName("MinVersionForXamarinHuawei")]
        public string MinVersionHuawei { get; set; }
    }
}
