/*
 * Builds a clickstream event with no payload fields, passing the base arguments 1614, 8066 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие карточки просмотренного объявления
    ///</summary>
    public class LorvitraMarketHistoryItemV0 : BaseClickstreamEvent
    {
        public LorvitraMarketHistoryItemV0(): base(1614, 8066, 0)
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
