/*
 * Builds a clickstream event from the base arguments 1614, 12411 and 1 with an optional
 * "advert_id" long and an optional "from_page" string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по рекомендованному объявлению
    ///</summary>
    public class LorvitraRecItemClickV1 : BaseClickstreamEvent
    {
        public LorvitraRecItemClickV1(System.Nullable<System.Int64> advertId = null, System.String fromPage = null): base(1614, 12411, 1)
        {
            this["advert_id"] = advertId;
            this["from_page"] = fromPage;
        }

        /// <summary>
        /// Declares no required keys, so both fields may be null.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
