/*
 * Event id 12638, version 0, with a from_page key always written, null when omitted, and no
 * required keys.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalGotoMygoalV0 : BaseClickstreamEvent
    {
        public LorvitraGoalGotoMygoalV0(string fromPage = null) : base(1614, 12638, 0)
        {
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
