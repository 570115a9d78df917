/*
 * Maps a string key to a System.Drawing.Color through a single lookup method.
 */
using System.Drawing;

namespace Galralio.Core.Common
{
    public interface IColorProvider
    {
        Color GetColor(string colorKey);
    }
}
