/*
 * Builds a clickstream event that has no payload fields and passes only the base arguments 1614,
 * 7771 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по подсказке раздела "Промокоды"
    ///</summary>
    public class LorvitraMainPromocodesV0 : BaseClickstreamEvent
    {
        public LorvitraMainPromocodesV0(): base(1614, 7771, 0)
        {
        }

        /// <summary>
        /// Returns a new empty array: nothing is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
