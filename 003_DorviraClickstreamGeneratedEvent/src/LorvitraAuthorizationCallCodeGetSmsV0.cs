/*
 * Base-only event with event id 8759 and version 0; its empty required-key list makes validation
 * always succeed.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationCallCodeGetSmsV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationCallCodeGetSmsV0() : base(1614, 8759, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
