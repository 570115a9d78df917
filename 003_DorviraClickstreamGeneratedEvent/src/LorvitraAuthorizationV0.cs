/*
 * Carries only base fields, with event id 8755 and version 0, and requires nothing.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationV0() : base(1614, 8755, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
