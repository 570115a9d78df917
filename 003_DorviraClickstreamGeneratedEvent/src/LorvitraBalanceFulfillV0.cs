/*
 * Field-less event with event id 8783 and version 0; validation always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraBalanceFulfillV0 : BaseClickstreamEvent
    {
        public LorvitraBalanceFulfillV0() : base(1614, 8783, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
