/*
 * Builds a clickstream event from the base arguments 1614, 10783 and 0 with an optional advert id,
 * an untyped "data" object and a "type" string.
 */
using System;

using Dorvira.Clickstream;

namespace Dorvira.Clickstream.Generated.Events
{
    ///<summary>
    /// Переход к объявлению с листинга
    ///</summary>
    public class LorvitraSearchAdvertViewV0 : BaseClickstreamEvent
    {
        public LorvitraSearchAdvertViewV0(System.Nullable<System.Int64> advertId = null, System.Object data = null, System.String type = null): base(1614, 10783, 0)
        {
            this["advert_id"] = advertId;
            // data accepts any object, and its shape is left to the caller.
            this["data"] = data;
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
