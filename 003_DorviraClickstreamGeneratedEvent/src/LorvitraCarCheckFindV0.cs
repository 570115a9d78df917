/*
 * Carries only base fields, with event id 8770 and version 0; nothing is required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckFindV0 : BaseClickstreamEvent
    {
        public LorvitraCarCheckFindV0() : base(1614, 8770, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
