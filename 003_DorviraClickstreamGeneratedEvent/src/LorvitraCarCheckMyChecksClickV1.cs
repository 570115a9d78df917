/*
 * Event id 9359, version 1, with a nullable advert id stored under advert_id even when omitted;
 * nothing is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckMyChecksClickV1 : BaseClickstreamEvent
    {
        public LorvitraCarCheckMyChecksClickV1(long? advertId = null) : base(1614, 9359, 1)
        {
            this["advert_id"] = advertId;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
