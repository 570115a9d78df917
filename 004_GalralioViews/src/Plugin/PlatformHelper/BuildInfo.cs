using System.Collections.Generic;
using System.Reflection;
using Xamarin.Forms;

namespace Galralio.Plugin.PlatformHelper
{
    /// <summary>
    /// What this build of the app is: its version and build number (from the app's assembly), the
    /// platform it runs on and how it is distributed. A build made from this source is an internal
    /// one, never a store build.
    /// </summary>
    public static class BuildInfo
    {
        private static readonly System.Version AppVersion =
            (Assembly.GetEntryAssembly() ?? typeof(BuildInfo).Assembly).GetName().Version ?? new System.Version(1, 0);

        public static string VersionString => $"{AppVersion.Major}.{AppVersion.Minor}.{System.Math.Max(AppVersion.Build, 0)}";

        public static string BuildString => System.Math.Max(AppVersion.Revision, 0).ToString();

        public static string Build => $"{VersionString} ({BuildString})";

        public static string Platform => Device.RuntimePlatform;

#if DEBUG
        public static bool IsDebug => true;
#else
        public static bool IsDebug => false;
#endif

        public static bool IsStoreDistribution => false;

        public static bool IsInternalDistribution => !IsStoreDistribution;

        public static Dictionary<string, string> GetInfo() => new Dictionary<string, string>
        {
            { nameof(VersionString), VersionString },
            { nameof(BuildString), BuildString },
            { nameof(Platform), Platform },
            { nameof(IsDebug), IsDebug.ToString() },
            { nameof(IsStoreDistribution), IsStoreDistribution.ToString() },
            { nameof(IsInternalDistribution), IsInternalDistribution.ToString() },
        };
    }
}
