/*
 * Base-only event with event id 12643 and version 0; Validate always returns true.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalAnotherAddV0 : BaseClickstreamEvent
    {
        public LorvitraGoalAnotherAddV0() : base(1614, 12643, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
