/*
 * Exposes a getter-only Id, with TKey marked out so it is covariant.
 */
namespace Galralio.Core.Models
{
    public interface IReadOnlyIdentifiedObject<out TKey>
    {
        TKey Id { get; }
    }
}
