/*
 * Event id 12639, version 0, carrying optional from_page and type, both written as keys even when
 * null; validation always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalGotoOnboardingV0 : BaseClickstreamEvent
    {
        public LorvitraGoalGotoOnboardingV0(string fromPage = null, string type = null) : base(1614, 12639, 0)
        {
            this["from_page"] = fromPage;
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
