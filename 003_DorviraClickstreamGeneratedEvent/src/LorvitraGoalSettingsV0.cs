/*
 * Carries only base fields, with event id 12644 and version 0, and requires nothing.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalSettingsV0 : BaseClickstreamEvent
    {
        public LorvitraGoalSettingsV0() : base(1614, 12644, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
