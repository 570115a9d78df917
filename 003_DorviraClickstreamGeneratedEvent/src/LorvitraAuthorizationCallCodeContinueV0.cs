/*
 * Event id 8760, version 0: holds just the keys the base constructor writes, so ValidateWithThrow
 * never throws.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationCallCodeContinueV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationCallCodeContinueV0() : base(1614, 8760, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
