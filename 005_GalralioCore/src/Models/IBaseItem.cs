namespace Galralio.Core.Models
{
    /// <summary>
    /// An item with an id and a name, as picked from lists.
    /// </summary>
    public interface IBaseItem<out TKey> : IReadOnlyIdentifiedObject<TKey>, INamedObject
    {
    }
}
