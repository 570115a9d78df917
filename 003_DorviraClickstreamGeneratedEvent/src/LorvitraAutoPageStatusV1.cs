/*
 * Event id 8052, version 1; writes advert_id, from_page and premoderation on construction, null
 * when omitted, and checks none of them during validation.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageStatusV1 : BaseClickstreamEvent
    {
        public LorvitraAutoPageStatusV1(long? advertId = null, string fromPage = null, bool? premoderation = null) : base(1614, 8052, 1)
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
