/*
 * Builds a clickstream event from the base arguments 1614, 12410 and 0 with one optional
 * "from_page" string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Показ списка рекомендованных объявлений
    ///</summary>
    public class LorvitraRecShowV0 : BaseClickstreamEvent
    {
        public LorvitraRecShowV0(System.String fromPage = null): base(1614, 12410, 0)
        {
            this["from_page"] = fromPage;
        }

        /// <summary>
        /// Returns an empty array, so from_page is not declared required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
