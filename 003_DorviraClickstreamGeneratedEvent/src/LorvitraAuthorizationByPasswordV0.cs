/*
 * Carries only the base fields, with event id 8757 and version 0, and never fails validation.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationByPasswordV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationByPasswordV0() : base(1614, 8757, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
