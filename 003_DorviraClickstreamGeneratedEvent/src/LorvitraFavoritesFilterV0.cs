/*
 * Field-less event with event id 9348 and version 0 that requires no keys.
 */
namespace Dorvira.Clickstream.Generated.Events
{
    public class LorvitraFavoritesFilterV0 : BaseClickstreamEvent
    {
        public LorvitraFavoritesFilterV0() : base(1614, 9348, 0)
        {
        }

        protected override string[] GetRequiredKeys()
        {
            return new string[0];
        }
    }
}
