/*
 * Event id 8062, version 1, storing an optional advert id and status string, both null when
 * omitted; nothing is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAutoSetStatusV1 : BaseClickstreamEvent
    {
        public LorvitraAutoSetStatusV1(long? advertId = null, string status = null) : base(1614, 8062, 1)
        {
            this["advert_id"] = advertId;
            this["status"] = status;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
