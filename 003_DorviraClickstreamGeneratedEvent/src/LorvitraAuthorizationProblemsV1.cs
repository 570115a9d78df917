/*
 * Event id 8756, version 1; the type key is always written, holding null when no argument is
 * given.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraAuthorizationProblemsV1 : BaseClickstreamEvent
    {
        public LorvitraAuthorizationProblemsV1(string type = null) : base(1614, 8756, 1)
        {
            this["type"] = type;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
