/*
 * Builds a clickstream event from the base arguments 1614, 11942 and 1 with optional "block_type"
 * and "type" strings.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Переход из пуша на блок в ппо
    ///</summary>
    public class LorvitraNotificationClickV1 : BaseClickstreamEvent
    {
        public LorvitraNotificationClickV1(System.String blockType = null, System.String type = null): base(1614, 11942, 1)
        {
            // The blockType parameter is stored under the key "block_type".
            this["block_type"] = blockType;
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
