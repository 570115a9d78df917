/*
 * Builds a payload-free clickstream event from the base arguments 1614, 8307 and 0.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Клик на кнопку "Создать фильтр"
    ///</summary>
    public class LorvitraMySearchesCreateV0 : BaseClickstreamEvent
    {
        public LorvitraMySearchesCreateV0(): base(1614, 8307, 0)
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
