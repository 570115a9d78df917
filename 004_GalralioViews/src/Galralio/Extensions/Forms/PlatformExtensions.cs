/*
 * Converts in both directions between the app's own H-prefixed enums and the matching
 * Xamarin.Essentials and Xamarin.Forms values: device platform, network access, text alignment,
 * layout options and app theme. Most mappings use a switch with a catch-all arm, so a value with
 * no match falls back to a fixed default instead of throwing.
 */
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Xamarin.Forms;

namespace Galralio.Extensions.Forms
{
    public static class PlatformExtensions
    {
        /// <summary>
        /// Only Android is checked; every other Essentials platform, for example UWP or macOS, maps
        /// to HDevicePlatform.iOS.
        /// </summary>
        public static HDevicePlatform Map(this Xamarin.Essentials.DevicePlatform val) =>
            val == Xamarin.Essentials.DevicePlatform.Android
                ? HDevicePlatform.Android
                : HDevicePlatform.iOS;
        
        /// <summary>
        /// Same one-way test in the reverse direction: anything other than Android becomes the iOS
        /// platform value.
        /// </summary>
        public static Xamarin.Essentials.DevicePlatform Map(this HDevicePlatform val) =>
            val.Equals(HDevicePlatform.Android)
                ? Xamarin.Essentials.DevicePlatform.Android
                : Xamarin.Essentials.DevicePlatform.iOS;

        
        /// <summary>
        /// Maps member by member. An out-of-range value, such as an HNetworkAccess cast from an
        /// arbitrary int, falls to Unknown.
        /// </summary>
        public static Xamarin.Essentials.NetworkAccess Map(this HNetworkAccess val) =>
            val switch
            {
                HNetworkAccess.Unknown    => Xamarin.Essentials.NetworkAccess.Unknown,
                HNetworkAccess.None       => Xamarin.Essentials.NetworkAccess.None,
                HNetworkAccess.Local      => Xamarin.Essentials.NetworkAccess.Local,
                HNetworkAccess.ConstrainedInternet      => Xamarin.Essentials.NetworkAccess.ConstrainedInternet,
                HNetworkAccess.Internet      => Xamarin.Essentials.NetworkAccess.Internet,
                _ => Xamarin.Essentials.NetworkAccess.Unknown
            };
        /// <summary>
        /// Reverse of the mapping above with the same Unknown fallback, so the two functions undo
        /// each other for the five listed members.
        /// </summary>
        public static HNetworkAccess Map(this Xamarin.Essentials.NetworkAccess val) =>
            val switch
            {
                Xamarin.Essentials.NetworkAccess.Unknown            => HNetworkAccess.Unknown,
                Xamarin.Essentials.NetworkAccess.None               => HNetworkAccess.None,
                Xamarin.Essentials.NetworkAccess.Local              => HNetworkAccess.Local,
                Xamarin.Essentials.NetworkAccess.ConstrainedInternet => HNetworkAccess.ConstrainedInternet,
                Xamarin.Essentials.NetworkAccess.Internet           => HNetworkAccess.Internet,
                _                                                   => HNetworkAccess.Unknown
            };
        
        /// <summary>
        /// Start, Center and End keep their names. Anything else, for example (TextAlignment)7,
        /// becomes Center rather than raising an error.
        /// </summary>
        public static HTextAlignment Map(this TextAlignment val) =>
            val switch
            {
                TextAlignment.Start    => HTextAlignment.Start,
                TextAlignment.Center    => HTextAlignment.Center,
                TextAlignment.End    => HTextAlignment.End,
                _ => HTextAlignment.Center
            };
        
        /// <summary>
        /// Center is the fallback here as well, so both directions agree on the default alignment.
        /// </summary>
        public static TextAlignment Map(this HTextAlignment val) =>
            val switch
            {
                HTextAlignment.Start   => TextAlignment.Start,
                HTextAlignment.Center  => TextAlignment.Center,
                HTextAlignment.End     => TextAlignment.End,
                _ => TextAlignment.Center
            };
        
        /// <summary>
        /// Each of the eight named options maps to the LayoutOptions static of the same name. An
        /// unmatched value gets FillAndExpand, which takes all space along that axis.
        /// </summary>
        public static LayoutOptions Map(this HLayoutOptions val) =>
            val switch
            {
                HLayoutOptions.Start    => LayoutOptions.Start,
                HLayoutOptions.Center    => LayoutOptions.Center,
                HLayoutOptions.End    => LayoutOptions.End,
                HLayoutOptions.Fill    => LayoutOptions.Fill,
                HLayoutOptions.StartAndExpand    => LayoutOptions.StartAndExpand,
                HLayoutOptions.CenterAndExpand    => LayoutOptions.CenterAndExpand,
                HLayoutOptions.EndAndExpand    => LayoutOptions.EndAndExpand,
                HLayoutOptions.FillAndExpand    => LayoutOptions.FillAndExpand,
                _ => LayoutOptions.FillAndExpand
            };
        
        /// <summary>
        /// Only Dark and Light are carried across. Every other value, including
        /// HOSAppTheme.Unspecified, becomes OSAppTheme.Unspecified.
        /// </summary>
        public static OSAppTheme Map(this HOSAppTheme val) =>
            val switch
            {
                HOSAppTheme.Dark    => OSAppTheme.Dark,
                HOSAppTheme.Light    => OSAppTheme.Light,
                _ => OSAppTheme.Unspecified
            };
        
        /// <summary>
        /// Reverse of the theme mapping, again defaulting to Unspecified for anything that is not
        /// Dark or Light.
        /// </summary>
        public static HOSAppTheme Map(this OSAppTheme val) =>
            val switch
            {
                OSAppTheme.Dark    => HOSAppTheme.Dark,
                OSAppTheme.Light    => HOSAppTheme.Light,
                _ => HOSAppTheme.Unspecified
            };
    }
}
