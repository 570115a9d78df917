/*
 * Event id 12399, version 0, with a from_page key that is always present, possibly null; nothing
 * is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFiltersFirstV0 : BaseClickstreamEvent
    {
        public LorvitraFiltersFirstV0(string fromPage = null) : base(1614, 12399, 0)
        {
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
