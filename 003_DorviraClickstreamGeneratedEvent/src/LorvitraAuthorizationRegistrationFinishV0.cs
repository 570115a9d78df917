/*
 * Base-only event with event id 8767 and version 0, whose validation can never report a missing
 * key.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationRegistrationFinishV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationRegistrationFinishV0() : base(1614, 8767, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
