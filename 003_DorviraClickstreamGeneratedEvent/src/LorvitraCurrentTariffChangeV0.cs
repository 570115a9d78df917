/*
 * Base-only event with event id 8781 and version 0; GetRequiredKeys returns an empty array.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCurrentTariffChangeV0 : BaseClickstreamEvent
    {
        public LorvitraCurrentTariffChangeV0() : base(1614, 8781, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
