/*
 * Event id 12850, version 0, with nullable flag_status, from_page, number and type; each key is
 * written, null when omitted, and validation always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFilterRecCarV0 : BaseClickstreamEvent
    {
        public LorvitraFilterRecCarV0(bool? flagStatus = null, string fromPage = null, long? number = null, string type = null) : base(1614, 12850, 0)
        {
            this["flag_status"] = flagStatus;
            this["from_page"] = fromPage;
            this["number"] = number;
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
