/*
 * Builds a clickstream event from the base arguments 1614, 7769 and 1 with one optional
 * "from_page" string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие выбора тарифа с главного экрана
    ///</summary>
    public class LorvitraMainTariffV1 : BaseClickstreamEvent
    {
        public LorvitraMainTariffV1(System.String fromPage = null): base(1614, 7769, 1)
        {
            this["from_page"] = fromPage;
        }

        /// <summary>
        /// Returns an empty array, so from_page is not declared required and may stay null.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
