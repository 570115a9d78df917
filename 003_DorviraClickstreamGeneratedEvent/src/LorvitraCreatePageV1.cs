/*
 * Event id 8788, version 1; writes the type key on construction, null by default, and requires
 * nothing.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCreatePageV1 : BaseClickstreamEvent
    {
        public LorvitraCreatePageV1(string type = null) : base(1614, 8788, 1)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
