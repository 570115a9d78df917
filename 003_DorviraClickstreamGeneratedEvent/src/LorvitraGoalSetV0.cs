/*
 * Event id 12642, version 0; data is typed object and stored as given, alongside an optional
 * from_page, with no required keys.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalSetV0 : BaseClickstreamEvent
    {
        public LorvitraGoalSetV0(object data = null, string fromPage = null) : base(1614, 12642, 0)
        {
            this["data"] = data;
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
