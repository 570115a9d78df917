/*
 * Extends the base car detail with an autoteka report feed, a check color result, advert history,
 * a market summary, a message and contact types.
 */
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.Check;
using Galralio.Core.Models.RestResponses.Market;

namespace Galralio.Core.Models.RestResponses.Advert
{
    public class CarDetailResponse : CarBaseDetailResponse
    {
        public GetAutotekaFeedResponse Feed { get; set; }

        public AutotekaCheckStatus? AutotekaCheckColorResult { get; set; }

        public AdvertHistoryDto[] CarHistory { get; set; }

        public MarketCommonModel MarketSummary { get; set; }

        public string Message { get; set; }
        /// <summary>
        /// Each entry is itself nullable, so the array can hold nulls.
        /// </summary>
        public AdvertContactTypes?[] ContactTypes { get; set; }

    }
}
