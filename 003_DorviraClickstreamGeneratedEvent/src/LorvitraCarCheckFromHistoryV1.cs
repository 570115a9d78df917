/*
 * Event id 8769, version 1, with an optional type key that is null when omitted; no key is
 * required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckFromHistoryV1 : BaseClickstreamEvent
    {
        public LorvitraCarCheckFromHistoryV1(string type = null) : base(1614, 8769, 1)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
