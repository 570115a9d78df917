/*
 * Warms and clears Glide's caches, using the current activity as Glide's context. Preheating
 * preloads each entry that parses as a URL, caching it on disk. ClearCache empties memory and disk
 * along separate threads.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Content;
using Bumptech.Glide;
using Bumptech.Glide.Load.Engine;
using Galralio.Core.Extensions;
using Galralio.Core.Services.Platform;
using Galralio.Droid.Extensions;
using Android.Runtime;

namespace Galralio.Droid.Services;

[Preserve(AllMembers = true)]
public class ImageCache : IPlatformImageCache
{
    public void Preheating(IEnumerable<string> images)
    {
        var context = MainActivity.CurrentActivity;
        // Nothing is done when the activity is gone or the list is null or empty; entries that are
        // not URLs are skipped one by one below.
        if (context.IsNotAlive() || images.IsNullOrEmpty())
        {
            return;
        }

        Uri uri = default;
        foreach (var image in images)
        {
            if (image.IsUrl(out uri))
            {
                Glide.With(context)
                    .Load(uri.OriginalString)
                    .SetDiskCacheStrategy(DiskCacheStrategy.All)
                    .Preload();
            }
        }
    }

    public void ClearCache()
    {
        var context = MainActivity.CurrentActivity;
        if (context.IsNotAlive())
        {
            return;
        }

        // Glide requires memory clearing on the main thread and disk clearing off it, hence the
        // two dispatch paths.
        new Handler(Looper.MainLooper).Post(() => Glide.Get(context).ClearMemory());
        Task.Run(() => Glide.Get(context).ClearDiskCache());
    }
}
