/*
 * Builds a clickstream event from the base arguments 1614, 8303 and 1 with optional "status" and
 * "type" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Переключение тумблера на получения уведомлений
    ///</summary>
    public class LorvitraSearchFiltersNotificationsV1 : BaseClickstreamEvent
    {
        public LorvitraSearchFiltersNotificationsV1(System.String status = null, System.String type = null): base(1614, 8303, 1)
        {
            // The status is a string rather than a bool, so the toggle state is sent as text.
            this["status"] = status;
            this["type"] = type;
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
