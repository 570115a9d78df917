/*
 * Event id 12396, version 0, with an optional action string written even when null; no key is
 * required.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraEcoDorviraIdV0 : BaseClickstreamEvent
    {
        public LorvitraEcoDorviraIdV0(string action = null) : base(1614, 12396, 0)
        {
            this["action"] = action;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
