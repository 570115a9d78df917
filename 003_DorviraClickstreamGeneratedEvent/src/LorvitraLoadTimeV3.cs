/*
 * Builds a clickstream event from the base arguments 1614, 8077 and 3 with five optional fields,
 * each written under a snake_case key that mirrors its camelCase parameter.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Загрузка экранов по новой воронке.
    ///</summary>
    public class LorvitraLoadTimeV3 : BaseClickstreamEvent
    {
        public LorvitraLoadTimeV3(System.String chain = null, System.Nullable<System.Int64> number = null, System.String stateId = null, System.Nullable<System.Int64> timestamp = null, System.String type = null): base(1614, 8077, 3)
        {
            this["chain"] = chain;
            this["number"] = number;
            // The key is "state_id", not the parameter name stateId; other payload code has to use
            // this spelling.
            this["state_id"] = stateId;
            this["timestamp"] = timestamp;
            this["type"] = type;
        }

        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
