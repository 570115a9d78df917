using System.Collections.Generic;

namespace Galralio.Core.Services.Platform
{
    /// <summary>
    /// Image cache: Preheating loads the listed URLs ahead of display.
    /// </summary>
    public interface IPlatformImageCache
    {
        // image preheating
        void Preheating(IEnumerable<string> images);

        // clear image cache
        void ClearCache();
    }
}
