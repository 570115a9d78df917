/*
 * Builds a clickstream event from the base arguments 1614, 8297 and 1 with optional "status" and
 * "type" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по пункту меню фильтров сохраненных
    ///</summary>
    public class LorvitraSearchSettingsOptionV1 : BaseClickstreamEvent
    {
        public LorvitraSearchSettingsOptionV1(System.String status = null, System.String type = null): base(1614, 8297, 1)
        {
            // Both values are written even when omitted, as null.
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
