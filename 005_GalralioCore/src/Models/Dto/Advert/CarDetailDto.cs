using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.Check;
using Galralio.Core.Models.RestResponses.Market;

namespace Galralio.Core.Models.Dto.Advert
{
    /// <summary>
    /// Car detail dto.
    /// </summary>
    public class CarDetailDto : CarBaseDetailDto
    {
        /// <summary>
        /// Car check information (deal status, identified defects etc.).
        /// </summary>
        public GetAutotekaFeedResponse Feed { get; set; }
        
        /// <summary>
        /// Autoteka Feed status.
        /// </summary>
        public AutotekaCheckStatus? AutotekaCheckColorResult { get; set; }
        
        /// <summary>
        /// Aggregate data on the IMV market.
        /// </summary>
        public MarketCommonModel MarketSummary { get; set; }
        
        /// <summary>
        /// Flag of the active click limit for the TariffPlan.Free tariff.
        /// The flag to display the url is not enough.
        /// For example, on the StatusCodeHandlingPage page, you need a link
        /// to the second attempt to open the page.
        /// </summary>
        public bool IsTariffClickLimit { get; set; }
        
        /// <summary>
        /// Types of information to display on the click (res, call or both).
        /// </summary>
        public AdvertContactTypes[] ContactTypes { get; set; }
        
        /// <summary>
        /// An advert change history.
        /// </summary>
        public AdvertHistoryDto[] CarHistory { get; set; } = System.Array.Empty<AdvertHistoryDto>();
    }
}
