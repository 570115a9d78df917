/*
 * Opens a local file in an external viewer through a FileProvider content URI, falling back to a
 * raw path URI when no app handles it. It also converts between file extensions and MIME types
 * with MimeTypeMap.
 */
using System;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Webkit;
using Galralio.Core.Common.Logger;
using Galralio.Core.Services.Platform;
using Galralio.Droid;
using Galralio.Droid.Providers;
using Java.IO;
using Xamarin.Forms.Internals;

namespace Galralio.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class FileHelper : IPlatformFileHelper
    {
        public bool NeedPermissionForFilePicker
        {
            get
            {
                // True below Android 8.1 (API 27).
                return Build.VERSION.SdkInt < BuildVersionCodes.OMr1;
            }
        }

        public bool OpenFile(string filePath, string title)
        {
            var currentActivity = MainActivity.CurrentActivity;
            var uri = GalralioFileProvider.GetUriForFile(currentActivity, new Java.IO.File(filePath));

            var intent = new Intent(Intent.ActionView);
            // With a null MIME type, the target activity is resolved from the URI alone.
            intent.SetDataAndType(uri, null);
            // Grants the chosen viewer temporary read access to the content URI.
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);

            // When no activity resolves the content-URI intent, its Java objects are disposed and
            // the raw file path is tried instead.
            if (intent.ResolveActivity(currentActivity.PackageManager) == null)
            {
                intent.Dispose();
                uri.Dispose();

                try
                {
                    var altIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(filePath));
                    const ActivityFlags flags = ActivityFlags.NewTask
                                                | ActivityFlags.ClearTop;
                    altIntent.SetFlags(flags);

                    currentActivity.StartActivity(altIntent);
                }
                catch (Exception ex)
                {
                    var logger = this.Logger();
                    logger.Error(ex);
                    // Only a failing fallback returns false; an exception from the primary
                    // StartActivity below is not caught here.
                    return false;
                }

                return true;
            }

            currentActivity.StartActivity(intent);
            return true;
        }

        public string GetFileTypeId(string extension)
        {
            // Returns null when no mapping exists or when the MimeTypeMap singleton is null.
            return MimeTypeMap.Singleton?.GetMimeTypeFromExtension(extension);
        }

        public string GetFileExtension(string contentType)
        {
            return MimeTypeMap.Singleton?.GetExtensionFromMimeType(contentType);
        }
    }
}
