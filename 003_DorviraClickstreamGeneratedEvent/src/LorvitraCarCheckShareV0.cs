/*
 * Field-less event with event id 8775 and version 0 that requires no keys.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckShareV0 : BaseClickstreamEvent
    {
        public LorvitraCarCheckShareV0() : base(1614, 8775, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
