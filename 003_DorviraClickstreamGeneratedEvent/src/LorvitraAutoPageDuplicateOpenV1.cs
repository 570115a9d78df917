/*
 * Event id 8058, version 1, with optional advert id, from_page and premoderation; each key is
 * present, null when omitted, and none is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageDuplicateOpenV1 : BaseClickstreamEvent
    {
        public LorvitraAutoPageDuplicateOpenV1(long? advertId = null, string fromPage = null, bool? premoderation = null) : base(1614, 8058, 1)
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
