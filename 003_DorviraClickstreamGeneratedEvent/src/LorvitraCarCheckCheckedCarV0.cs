/*
 * Base-only event with event id 8773 and version 0; Validate always returns true.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckCheckedCarV0 : BaseClickstreamEvent
    {
        public LorvitraCarCheckCheckedCarV0() : base(1614, 8773, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
