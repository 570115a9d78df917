/*
 * Event id 8782, version 0, adding no fields, so ValidateWithThrow never throws for it.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCurrentTariffNotWorkingV0 : BaseClickstreamEvent
    {
        public LorvitraCurrentTariffNotWorkingV0() : base(1614, 8782, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
