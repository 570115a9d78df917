/*
 * Event id 12403, version 0; data is typed object, so any value is stored as given, next to
 * optional from_page and type, with none required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFilterShowV0 : BaseClickstreamEvent
    {
        public LorvitraFilterShowV0(object data = null, string fromPage = null, string type = null) : base(1614, 12403, 0)
        {
            this["data"] = data;
            this["from_page"] = fromPage;
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
