/*
 * Event id 8059, version 3, carrying advert id, from_page, pagetype, premoderation and type.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageOpenV3 : BaseClickstreamEvent
    {
        /// <summary>
        /// Each key is added even when omitted, holding null; none is required.
        /// </summary>
        public LorvitraAutoPageOpenV3(long? advertId = null, string fromPage = null, string pagetype = null, bool? premoderation = null, string type = null) : base(1614, 8059, 3)
        {
            this["advert_id"] = advertId;
            this["from_page"] = fromPage;
            this["pagetype"] = pagetype;
            this["premoderation"] = premoderation;
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
