/*
 * Event id 12404, version 0, carrying an optional from_page stored as null when omitted;
 * validation always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFilterSearchV0 : BaseClickstreamEvent
    {
        public LorvitraFilterSearchV0(string fromPage = null) : base(1614, 12404, 0)
        {
            this["from_page"] = fromPage;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
