// Stand-in for Xamarin.Essentials.FileSystem: the app's data and cache folders on this machine,
// under the user's local data folder (XDG_DATA_HOME on Linux), one folder per app.
using System;
using System.IO;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        static string root;

        static string Root
        {
            get
            {
                if (root == null)
                {
                    var name = Assembly.GetEntryAssembly()?.GetName().Name ?? "app";
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), name);
                }

                return root;
            }
        }

        public static string AppDataDirectory => Ensure(Path.Combine(Root, "files"));

        public static string CacheDirectory => Ensure(Path.Combine(Root, "cache"));

        static string Ensure(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
