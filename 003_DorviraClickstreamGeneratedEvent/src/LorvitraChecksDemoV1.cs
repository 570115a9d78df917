/*
 * Event id 8320, version 1, carrying an optional type, stored as null when omitted; validation
 * always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraChecksDemoV1 : BaseClickstreamEvent
    {
        public LorvitraChecksDemoV1(string type = null) : base(1614, 8320, 1)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
