/*
 * Field-less event with event id 8764 and version 0; with no required keys, Validate always
 * returns true.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationByPasswordContinueV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationByPasswordContinueV0() : base(1614, 8764, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
