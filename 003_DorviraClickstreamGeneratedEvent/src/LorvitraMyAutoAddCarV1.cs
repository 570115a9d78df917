/*
 * Builds a clickstream event from the base arguments 1614, 10172 and 1 with optional "from_page"
 * and "type" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Добавление машины в гараж
    ///</summary>
    public class LorvitraMyAutoAddCarV1 : BaseClickstreamEvent
    {
        public LorvitraMyAutoAddCarV1(System.String fromPage = null, System.String type = null): base(1614, 10172, 1)
        {
            this["from_page"] = fromPage;
            this["type"] = type;
        }

        /// <summary>
        /// Returns an empty array: neither from_page nor type is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
