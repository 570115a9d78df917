/*
 * Builds a clickstream event from the base arguments 1614, 13418 and 0 with an optional bid and
 * source page; unlike the click event it carries no "action".
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Акция "Проверить автомобиль" появилась в карточке объявления.
    ///</summary>
    public class LorvitraItemFeedBannerViewV0 : BaseClickstreamEvent
    {
        public LorvitraItemFeedBannerViewV0(System.Nullable<System.Int64> bid = null, System.String fromPage = null): base(1614, 13418, 0)
        {
            this["bid"] = bid;
            this["from_page"] = fromPage;
        }

        /// <summary>
        /// Declares no required keys.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
