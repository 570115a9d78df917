/*
 * Event id 8771, version 1, holding an optional type; the empty required-key list means validation
 * always succeeds.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCarCheckGetLiteV1 : BaseClickstreamEvent
    {
        public LorvitraCarCheckGetLiteV1(string type = null) : base(1614, 8771, 1)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
