/*
 * Registers the app's FileProvider under the package name plus the ".contentfileProvider" suffix,
 * with paths from file_provider_file_paths. GetUriForFile builds content URIs through that same
 * authority, which must match the registered one.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.Content;
using System;
using Java.IO;
using Uri = Android.Net.Uri;

namespace Galralio.Droid.Providers;

[ContentProvider(new string[] { "${applicationId}.contentfileProvider" }, Name = "galralio.contentfileProvider", Exported = false, GrantUriPermissions = true)]
[MetaData("android.support.FILE_PROVIDER_PATHS", Resource = "@xml/file_provider_file_paths")]
public class GalralioFileProvider : FileProvider
{
    internal const string Authority = ".contentfileProvider";

    internal static Uri GetUriForFile(Context context, File file)
    {
        return GetUriForFile(context, $"{context.PackageName}{Authority}", file);
    }
}
