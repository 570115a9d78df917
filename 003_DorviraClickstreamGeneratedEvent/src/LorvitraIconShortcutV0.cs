/*
 * Builds one clickstream event from the base arguments 1614, 13265 and 0, carrying a single
 * optional "type" string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Переход из иконки на поиске
    ///</summary>
    public class LorvitraIconShortcutV0 : BaseClickstreamEvent
    {
        public LorvitraIconShortcutV0(System.String type = null): base(1614, 13265, 0)
        {
            this["type"] = type;
        }

        /// <summary>
        /// Returns an empty array, so "type" is not declared required.
        /// </summary>
        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
            };
        }
    }
}
