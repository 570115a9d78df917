// Stand-in for Xamarin.Essentials' device actions the app calls (Clipboard, PhoneDialer, Browser,
// Share, HapticFeedback, Vibration, Geolocation): this machine has no dialer, browser, share
// sheet, motor or GPS, so each action is told on standard output and the clipboard keeps its
// text in memory.
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Clipboard
    {
        static string text;

        public static bool HasText => !string.IsNullOrEmpty(text);

        public static Task SetTextAsync(string text)
        {
            Clipboard.text = text ?? string.Empty;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(text);
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));

            Console.WriteLine($"[dial] {number}");
        }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine($"[browser] {uri}");
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Subject { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }
    }

    public class ShareFileRequest
    {
        public ShareFileRequest(string title, ShareFile file)
        {
            Title = title;
            File = file;
        }

        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"[share] {request.Title}: {request.Text} {request.Uri}".TrimEnd());
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareFileRequest request)
        {
            Console.WriteLine($"[share] {request.Title}: {request.File?.FullPath}");
            return Task.CompletedTask;
        }
    }

    public enum HapticFeedbackType
    {
        Click,
        LongPress
    }

    public static class HapticFeedback
    {
        public static void Perform(HapticFeedbackType type = HapticFeedbackType.Click)
        {
        }
    }

    public static class Vibration
    {
        public static void Vibrate()
        {
        }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public static class Geolocation
    {
        // No GPS here: no location has ever been known.
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult<Location>(null);
    }
}

namespace Xamarin.Essentials
{
    // Stand-in for Xamarin.Essentials.Launcher: this machine has no other apps to hand an address
    // to, so opening is told on standard output; any well-formed absolute address can be opened.
    // An address of the app's own scheme (one that an activity's intent filter names) comes back
    // to the app as an app link, as the phone hands it to that activity.
    public static class Launcher
    {
        public static Task<bool> CanOpenAsync(string uri) => CanOpenAsync(new System.Uri(uri));

        public static Task<bool> CanOpenAsync(System.Uri uri) => Task.FromResult(uri != null && uri.IsAbsoluteUri);

        public static Task OpenAsync(string uri) => OpenAsync(new System.Uri(uri));

        public static Task OpenAsync(System.Uri uri)
        {
            System.Console.WriteLine($"[launch] {uri}");
            if (IsOwnScheme(uri.Scheme))
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Xamarin.Forms.Application.Current?.SendOnAppLinkRequestReceived(uri));
            }

            return Task.CompletedTask;
        }

        static bool IsOwnScheme(string scheme) => System.AppDomain.CurrentDomain.GetAssemblies()
            .Where(assembly => !assembly.IsDynamic && assembly.GetReferencedAssemblies().Any(name => name.Name == "Mono.Android"))
            .SelectMany(assembly => assembly.GetTypes())
            .SelectMany(type => type.GetCustomAttributesData())
            .Where(attribute => attribute.AttributeType.Name == "IntentFilterAttribute")
            .SelectMany(attribute => attribute.NamedArguments)
            .Any(argument => argument.MemberName == "DataScheme" && scheme.Equals(argument.TypedValue.Value as string, StringComparison.OrdinalIgnoreCase));

        public static async Task<bool> TryOpenAsync(string uri)
        {
            if (!System.Uri.TryCreate(uri, System.UriKind.Absolute, out var parsed) || !await CanOpenAsync(parsed))
            {
                return false;
            }

            await OpenAsync(parsed);
            return true;
        }
    }
}
