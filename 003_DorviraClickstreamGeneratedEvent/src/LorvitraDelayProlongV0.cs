/*
 * Field-less event with event id 9351 and version 0; validation always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraDelayProlongV0 : BaseClickstreamEvent
    {
        public LorvitraDelayProlongV0() : base(1614, 9351, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
