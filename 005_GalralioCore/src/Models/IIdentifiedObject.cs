/*
 * Re-declares Id with a setter, hiding the getter-only Id of its base interface.
 */
namespace Galralio.Core.Models
{
    public interface IIdentifiedObject<TKey> : IReadOnlyIdentifiedObject<TKey>
    {
        new TKey Id { get; set; }
    }
}
