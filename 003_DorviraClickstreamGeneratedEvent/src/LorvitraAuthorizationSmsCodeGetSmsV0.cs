/*
 * Event id 8761, version 0, adding no fields; the empty required-key list means ValidateWithThrow
 * never throws.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationSmsCodeGetSmsV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationSmsCodeGetSmsV0() : base(1614, 8761, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
