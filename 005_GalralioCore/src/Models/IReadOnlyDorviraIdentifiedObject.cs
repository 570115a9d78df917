namespace Galralio.Core.Models
{
    /// <summary>
    /// Despite the ReadOnly prefix in its name, DorviraId has a setter.
    /// </summary>
    public interface IReadOnlyDorviraIdentifiedObject<TKey> 
    {
        TKey DorviraId { get; set; }
    }
}
