/*
 * Base-only event with event id 12397 and version 0 and an empty required-key list.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraEcoGalralioLandingOpenV0 : BaseClickstreamEvent
    {
        public LorvitraEcoGalralioLandingOpenV0() : base(1614, 12397, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
