/*
 * Event id 8055, version 1, with optional advert id, from_page and premoderation; all three keys
 * are always written, as null when omitted, and none is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageAutotekaCheckV1 : BaseClickstreamEvent
    {
        public LorvitraAutoPageAutotekaCheckV1(long? advertId = null, string fromPage = null, bool? premoderation = null) : base(1614, 8055, 1)
        {
            this["advert_id"] = advertId;
            this["from_page"] = fromPage;
            this["premoderation"] = premoderation;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
