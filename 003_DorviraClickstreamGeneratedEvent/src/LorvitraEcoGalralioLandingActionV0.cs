/*
 * Event id 12398, version 0, recording an optional action that is stored as null when omitted;
 * validation always passes.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraEcoGalralioLandingActionV0 : BaseClickstreamEvent
    {
        public LorvitraEcoGalralioLandingActionV0(string action = null) : base(1614, 12398, 0)
        {
            this["action"] = action;
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
