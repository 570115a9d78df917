using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Account
{
    /// <summary>
    /// Tariff block in the header with progress and button settings.
    /// </summary>
    public class HeaderInfoModel
    {
        /// <summary>
        /// Признак - это базовый бесплатный тариф
        /// </summary>
        /// <remarks>Признак что это базовый бесплатный тариф, так как по туду его анлим и не показывать</remarks>
        public bool IsDefaultFreeTariff { get; set; }
        
        public int TariffId { get; set; }
        public string Name { get; set; }
        public string AdditionalText { get; set; }
        public TariffProgressModel Progress { get; set; }
        public ButtonTypeEnum ButtonType { get; set; }
        public bool ShowHighlight { get; set; }
    }
}
