/*
 * Builds a clickstream event from the base arguments 1614, 8044 and 1 whose single "type" string
 * is required.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Показ информационного попапа
    ///</summary>
    public class LorvitraPopupInfoShowV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// type has no default, so every caller has to pass it explicitly.
        /// </summary>
        public LorvitraPopupInfoShowV1(System.String type): base(1614, 8044, 1)
        {
            this["type"] = type;
        }

        protected override System.String[] GetRequiredKeys()
        {
            return new System.String[]{
                "type"
            };
        }
    }
}
