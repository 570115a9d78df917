/*
 * Event id 10966, version 0, storing action, advert id and type; every key is written, null when
 * omitted, and none is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFeedPageActionV0 : BaseClickstreamEvent
    {
        public LorvitraFeedPageActionV0(string action = null, long? advertId = null, string type = null) : base(1614, 10966, 0)
        {
            this["action"] = action;
            this["advert_id"] = advertId;
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
