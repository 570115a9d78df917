/*
 * Builds a payload-free clickstream event from the base arguments 1614, 7767 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Открытие настроек
    ///</summary>
    public class LorvitraMainSettingsV0 : BaseClickstreamEvent
    {
        public LorvitraMainSettingsV0(): base(1614, 7767, 0)
        {
        }

        /// <summary>
        /// Returns a fresh empty array on each call; no key is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
