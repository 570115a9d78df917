/*
 * Event id 8061, version 2, storing action, advert id and from_page; omitted arguments become null
 * values, and no key is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoPageExtraActionV2 : BaseClickstreamEvent
    {
        public LorvitraAutoPageExtraActionV2(string action = null, long? advertId = null, string fromPage = null) : base(1614, 8061, 2)
        {
            this["action"] = action;
            this["advert_id"] = advertId;
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
