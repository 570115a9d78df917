/*
 * Field-less event with event id 8758 and version 0; no required keys, so Validate always returns
 * true.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationPhoneContinueV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationPhoneContinueV0() : base(1614, 8758, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
