/*
 * Event id 8765, version 0, no extra fields; GetRequiredKeys returns an empty array, so nothing is
 * checked.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationCreatePasswordContinueV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationCreatePasswordContinueV0() : base(1614, 8765, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
