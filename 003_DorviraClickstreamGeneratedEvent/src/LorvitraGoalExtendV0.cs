/*
 * Field-less event with event id 12648 and version 0, requiring no keys.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraGoalExtendV0 : BaseClickstreamEvent
    {
        public LorvitraGoalExtendV0() : base(1614, 12648, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
