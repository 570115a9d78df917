/*
 * Event id 12650, version 0, with an optional type written even when null; validation never fails.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalAddNewV0 : BaseClickstreamEvent
    {
        public LorvitraGoalAddNewV0(string type = null) : base(1614, 12650, 0)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
