/*
 * Declares a getter-only Name for objects that expose one.
 */
namespace Galralio.Core.Models
{
    public interface INamedObject
    {
        string Name { get; }
    }
}
