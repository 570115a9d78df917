/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8064 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие "Похожих объявлений"
    ///</summary>
    public class LorvitraMarketSimilarAdsV0 : BaseClickstreamEvent
    {
        public LorvitraMarketSimilarAdsV0(): base(1614, 8064, 0)
        {
        }

        /// <summary>
        /// Returns a new empty array, so no key is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
