/*
 * Maps a resource key to a string through a single lookup method.
 */
namespace Galralio.Core.Common
{
    public interface IResourceProvider
    {
        string GetString(string resourceKey);
    }
}
