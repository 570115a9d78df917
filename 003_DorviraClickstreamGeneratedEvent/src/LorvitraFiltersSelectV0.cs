/*
 * Event id 12405, version 0, storing an optional type, null when omitted, with an empty
 * required-key list.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFiltersSelectV0 : BaseClickstreamEvent
    {
        public LorvitraFiltersSelectV0(string type = null) : base(1614, 12405, 0)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
