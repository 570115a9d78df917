/*
 * Builds a clickstream event from the base arguments 1614, 8786 and 1 with one optional "type"
 * string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Нажали на пункт в меню настроек
    ///</summary>
    public class LorvitraMainSettingsItemV1 : BaseClickstreamEvent
    {
        public LorvitraMainSettingsItemV1(System.String type = null): base(1614, 8786, 1)
        {
            this["type"] = type;
        }

        /// <summary>
        /// Returns an empty array, so omitting type does not conflict with a required key.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
