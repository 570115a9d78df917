/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8304 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик по кнопке "Сохранить"
    ///</summary>
    public class LorvitraSearchFiltersSaveV0 : BaseClickstreamEvent
    {
        public LorvitraSearchFiltersSaveV0(): base(1614, 8304, 0)
        {
        }

        /// <summary>
        /// Returns a new empty array, so no key is required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
