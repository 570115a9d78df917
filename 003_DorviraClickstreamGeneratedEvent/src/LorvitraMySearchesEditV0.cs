/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8308 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик на кнопку "Редактировать фильтр"
    ///</summary>
    public class LorvitraMySearchesEditV0 : BaseClickstreamEvent
    {
        public LorvitraMySearchesEditV0(): base(1614, 8308, 0)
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
