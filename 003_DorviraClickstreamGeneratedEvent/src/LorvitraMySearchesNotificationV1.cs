/*
 * Builds a clickstream event from the base arguments 1614, 8315 and 1 with optional "status" and
 * "type" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Тап на кнопку &quot;Получать уведомления&quot; в фильтре "Мои поиски"
    ///</summary>
    public class LorvitraMySearchesNotificationV1 : BaseClickstreamEvent
    {
        public LorvitraMySearchesNotificationV1(System.String status = null, System.String type = null): base(1614, 8315, 1)
        {
            // The status is passed as a string rather than a bool, so its wording is up to the
            // caller.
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
