/*
 * Event id 12646, version 0, with an optional action that defaults to null; the required-key list
 * is empty.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalPopupSettingsV0 : BaseClickstreamEvent
    {
        public LorvitraGoalPopupSettingsV0(string action = null) : base(1614, 12646, 0)
        {
            this["action"] = action;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
