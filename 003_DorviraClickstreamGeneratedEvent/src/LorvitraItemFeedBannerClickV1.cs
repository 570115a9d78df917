/*
 * Builds a clickstream event from the base arguments 1614, 13419 and 1 with optional "action",
 * "bid" and "from_page" values; the banner view event uses 13418 and 0 instead.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик на акцию "Проверить автомобиль" в карточке объявления.
    ///</summary>
    public class LorvitraItemFeedBannerClickV1 : BaseClickstreamEvent
    {
        public LorvitraItemFeedBannerClickV1(System.String action = null, System.Nullable<System.Int64> bid = null, System.String fromPage = null): base(1614, 13419, 1)
        {
            this["action"] = action;
            // The nullable bid is still assigned, as null, when the caller omits it.
            this["bid"] = bid;
            this["from_page"] = fromPage;
        }

        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
