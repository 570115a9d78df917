/*
 * Event id 12649, version 0, recording an optional action that is stored as null when omitted;
 * nothing is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalExtentionSelectV0 : BaseClickstreamEvent
    {
        public LorvitraGoalExtentionSelectV0(string action = null) : base(1614, 12649, 0)
        {
            this["action"] = action;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
