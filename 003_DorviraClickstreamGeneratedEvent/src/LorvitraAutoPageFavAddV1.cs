/*
 * Event id 8047, version 1, requiring advert_id.
 */
using System.Collections.Generic;

namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageFavAddV1 : BaseClickstreamEvent
    {
        /// <summary>
        /// Because advertId is a non-nullable long, the required advert_id is always set on
        /// construction; from_page and premoderation stay optional and may be null.
        /// </summary>
        public LorvitraAutoPageFavAddV1(long advertId, string fromPage = null, bool? premoderation = null) : base(1614, 8047, 1)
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
