/*
 * Event with event id 11408, version 0 and an optional from_page; no key is required, so
 * validation always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationAuthByCallV0 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationAuthByCallV0(string fromPage = null) : base(1614, 11408, 0)
        {
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
