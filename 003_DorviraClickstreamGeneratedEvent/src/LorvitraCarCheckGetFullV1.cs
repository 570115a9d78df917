/*
 * Event id 8772, version 1; always writes the type key, null if not given, and never fails
 * validation.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckGetFullV1 : BaseClickstreamEvent
    {
        public LorvitraCarCheckGetFullV1(string type = null) : base(1614, 8772, 1)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
