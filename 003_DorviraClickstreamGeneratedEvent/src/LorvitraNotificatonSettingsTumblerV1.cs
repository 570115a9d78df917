/*
 * Builds a clickstream event from the base arguments 1614, 9537 and 1 with one optional "type"
 * string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Выбор типа рассылки в 
    ///</summary>
    public class LorvitraNotificatonSettingsTumblerV1 : BaseClickstreamEvent
    {
        public LorvitraNotificatonSettingsTumblerV1(System.String type = null): base(1614, 9537, 1)
        {
            this["type"] = type;
        }

        /// <summary>
        /// Returns an empty array, so type is not declared required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
