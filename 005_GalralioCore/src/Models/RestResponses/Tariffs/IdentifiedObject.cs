/*
 * Minimal generic holder that satisfies IIdentifiedObject<TKey> with a settable Id.
 */
namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public class IdentifiedObject<TKey> : IIdentifiedObject<TKey>
    {
        public TKey Id { get; set; }
    }
}
