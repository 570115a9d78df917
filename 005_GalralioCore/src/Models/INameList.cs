namespace Galralio.Core.Models
{
    /// <summary>
    /// Combines identity, naming and base-item contracts on an int key, with a settable Id hiding
    /// the inherited ones.
    /// </summary>
    public interface INameList : IBaseItem<int>, IReadOnlyIdentifiedObject<int>, INamedObject, IIdentifiedObject<int>
    {
        new int Id { get; set; }
    }
}
