/*
 * Carries only base fields under event id 8766 and version 0, with no required keys.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationLoginFinishV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationLoginFinishV0() : base(1614, 8766, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
