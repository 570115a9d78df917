/*
 * Event with event id 8763 and version 0 that adds no fields beyond the base ones and requires
 * none.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationByPasswordForgotV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationByPasswordForgotV0() : base(1614, 8763, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
