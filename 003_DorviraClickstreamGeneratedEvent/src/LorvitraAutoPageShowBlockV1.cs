/*
 * Event id 8038, version 1, requiring both advert_id and block_type.
 */
using System.Collections.Generic;

namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageShowBlockV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// advert_id is a long and always set, but blockType is a string that may be passed as
        /// null, which makes ValidateWithThrow report "Missing Keys: block_type".
        /// </summary>
        public LorvitraAutoPageShowBlockV1(long advertId, string blockType, string fromPage = null, bool? premoderation = null) : base(1614, 8038, 1)
        {
            this["advert_id"] = advertId;
            this["block_type"] = blockType;
            this["from_page"] = fromPage;
            this["premoderation"] = premoderation;
        }

        protected override string[] GetRequiredKeys()
        {
            var requiredKeys = new List<string>();
            requiredKeys.Add("advert_id");
            requiredKeys.Add("block_type");
            return requiredKeys.ToArray();
        }
    }
}
