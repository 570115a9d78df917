/*
 * Builds a clickstream event from the base arguments 1614, 8301 and 1 with optional "status" and
 * "type" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Переключение тумблера в фильтрах поиска
    ///</summary>
    public class LorvitraSearchFiltersOptionToggleV1 : BaseClickstreamEvent
    {
        public LorvitraSearchFiltersOptionToggleV1(System.String status = null, System.String type = null): base(1614, 8301, 1)
        {
            // The toggle state is passed as a string, not as a bool.
            this["status"] = status;
            this["type"] = type;
        }

        /// <summary>
        /// Declares no required keys, so both may be null.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
