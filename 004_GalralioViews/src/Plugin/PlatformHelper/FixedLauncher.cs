using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Galralio.Plugin.PlatformHelper
{
    /// <summary>
    /// The app's way to hand an address to another app: Essentials' Launcher, with text addresses
    /// trimmed first.
    /// </summary>
    public static class FixedLauncher
    {
        public static Task OpenAsync(string uri) => Launcher.OpenAsync(uri?.Trim());

        public static Task OpenAsync(Uri uri) => Launcher.OpenAsync(uri);

        public static Task<bool> CanOpenAsync(string uri) => Launcher.CanOpenAsync(uri?.Trim());

        public static Task<bool> TryOpenAsync(string uri) => Launcher.TryOpenAsync(uri?.Trim());
    }

    /// <summary>
    /// The app's way to share text, links and files: Essentials' Share. The share sheet's extra
    /// "copy" and "open in browser" entries (copyTitle, browserTitle) belong to the phone's sheet;
    /// the plain share request carries the content.
    /// </summary>
    public static class FixedShare
    {
        public static Task RequestAsync(string text) => Share.RequestAsync(new ShareTextRequest { Text = text });

        public static Task RequestAsync(ShareTextRequest request) => Share.RequestAsync(request);

        public static Task RequestAsync(ShareTextRequest request, string copyTitle, string browserTitle) => Share.RequestAsync(request);

        public static Task RequestAsync(ShareFileRequest request) => Share.RequestAsync(request);
    }
}
