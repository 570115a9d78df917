/*
 * Event id 8046, version 1, whose advert id is the one required key.
 */
using System.Collections.Generic;

namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageCloseV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// advertId is a non-nullable long, so advert_id holds a value and validation passes unless
        /// the entry is later removed or set to null.
        /// </summary>
        public LorvitraAutoPageCloseV1(long advertId, string fromPage = null, bool? premoderation = null) : base(1614, 8046, 1)
        {
            this["advert_id"] = advertId;
            this["from_page"] = fromPage;
            this["premoderation"] = premoderation;
        }

        protected override string[] GetRequiredKeys()
        {
            var requiredKeys = new List<string>();
            requiredKeys.Add("advert_id");
            return requiredKeys.ToArray();
        }
    }
}
