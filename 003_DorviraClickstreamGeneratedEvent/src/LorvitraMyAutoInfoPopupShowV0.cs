/*
 * Builds a clickstream event from the base arguments 1614, 10173 and 0 with one optional
 * "from_page" string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Показ попапа с полезной информацией в гараже
    ///</summary>
    public class LorvitraMyAutoInfoPopupShowV0 : BaseClickstreamEvent
    {
        public LorvitraMyAutoInfoPopupShowV0(System.String fromPage = null): base(1614, 10173, 0)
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
