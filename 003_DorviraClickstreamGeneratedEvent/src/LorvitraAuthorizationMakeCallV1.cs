/*
 * Event id 9795, version 1, with an optional type that is stored as null when omitted; nothing is
 * required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationMakeCallV1 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationMakeCallV1(string type = null) : base(1614, 9795, 1)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
