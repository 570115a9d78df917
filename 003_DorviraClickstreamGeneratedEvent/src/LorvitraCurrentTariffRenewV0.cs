/*
 * Carries only base fields under event id 8780 and version 0, with no required keys.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraCurrentTariffRenewV0 : BaseClickstreamEvent
    {
        public LorvitraCurrentTariffRenewV0() : base(1614, 8780, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
