/*
 * Event id 9350, version 0, carrying no extra fields; Validate always returns true for it.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFavoritesFilterApplyV0 : BaseClickstreamEvent
    {
        public LorvitraFavoritesFilterApplyV0() : base(1614, 9350, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
