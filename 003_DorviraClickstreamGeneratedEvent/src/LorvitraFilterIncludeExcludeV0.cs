/*
 * Event id 12402, version 0, holding an optional type that is null when omitted; no key is
 * required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFilterIncludeExcludeV0 : BaseClickstreamEvent
    {
        public LorvitraFilterIncludeExcludeV0(string type = null) : base(1614, 12402, 0)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
