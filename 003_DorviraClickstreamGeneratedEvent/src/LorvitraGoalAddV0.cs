/*
 * Event id 12640, version 0, carrying an optional from_page that is null by default; no key is
 * required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalAddV0 : BaseClickstreamEvent
    {
        public LorvitraGoalAddV0(string fromPage = null) : base(1614, 12640, 0)
        {
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
