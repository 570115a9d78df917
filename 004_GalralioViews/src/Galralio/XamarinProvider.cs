/*
 * Implements the core provider interface on top of Xamarin.Essentials and Xamarin.Forms, covering
 * build and device data, main-thread dispatch, sharing, launching, location, haptics, encryption
 * and themes. Theme state flows through a static subject: setting UserAppTheme updates
 * Application.Current, then pushes the resulting requested theme into RequestedTheme, whose setter
 * publishes it to RequestedThemeObservable subscribers. SavedAppTheme persists a chosen theme as
 * an int in Preferences, separate from the live Application setting. Most other members forward
 * directly to an Essentials API or to the FixedLauncher and FixedShare helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Galralio.Common;
using Galralio.Core.Common.Cryptography;
using Galralio.Core.Common.Logger;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Extensions.Forms;
using Galralio.Plugin.PlatformHelper;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms;
using HDevicePlatform = Galralio.Core.Common.HDevicePlatform;
using HOSAppTheme = Galralio.Core.Enums.HOSAppTheme;
using Location = Xamarin.Essentials.Location;

namespace Galralio
{
    public class XamarinProvider : Core.IHProvider
    {
        #region Internal state

        private readonly ILogger _logger = Log.Logger;

        /// <summary>
        /// Static, so every provider instance publishes to and observes the same theme stream. A
        /// plain Subject replays nothing, so subscribers only see themes set after they subscribe.
        /// </summary>
        private static readonly Subject<HOSAppTheme> ThemeSubject = new Subject<HOSAppTheme>();

        #endregion Internal state

        #region Properties

        public bool IsPushServicesAvailable { get; set; } = true;

        public string AppVersion => BuildInfo.VersionString;

        public string AppBuild => BuildInfo.BuildString;

        public string AppBuildFullString => BuildInfo.Build;

        public string OSVersion => DeviceInfo.VersionString;

        public string BuildPlatform => BuildInfo.Platform;

        public HDevicePlatform DevicePlatform => DeviceInfo.Platform.Map();

        public string DeviceManufacturer => DeviceInfo.Manufacturer;

        public string DeviceModel => DeviceInfo.Model;

        public Core.Enums.HNetworkAccess NetworkAccess => Connectivity.NetworkAccess.Map();

        public bool IsDebug => BuildInfo.IsDebug;

        public bool IsStoreDistribution => BuildInfo.IsStoreDistribution;

        public bool IsInternalDistribution => BuildInfo.IsInternalDistribution;

        public bool IsBackgroundRestricted { get; set; }

        public string CacheDirectory => FileSystem.CacheDirectory;

        public bool IsMainThread => MainThread.IsMainThread;

        /// <summary>
        /// A stored value only, with no side effects, and it is never synced with
        /// Application.Current here.
        /// </summary>
        public HOSAppTheme LastKnownSystemTheme { get; set; }

        /// <summary>
        /// The getter reads the live requested theme from Application, but the setter only
        /// publishes to subscribers, so a read after a write can return a different theme.
        /// </summary>
        public HOSAppTheme RequestedTheme
        {
            get => Application.Current.RequestedTheme.Map();
            set => ThemeSubject.OnNext(value);
        }

        public HOSAppTheme UserAppTheme
        {
            get => Application.Current.UserAppTheme.Map();
            set
            {
                // Captured before the change, and used only for the log line.
                var requestedOsTheme = Application.Current.RequestedTheme;

                var setTheme = value;

                Log.Logger.Information(
                    $"UserAppTheme set. RequestedTheme: {requestedOsTheme}. SetTheme: {setTheme}. SavedTheme: {SavedAppTheme}.");

                // Any value outside the three named members falls back to Light.
                var userOsTheme = setTheme switch
                {
                    HOSAppTheme.Unspecified => OSAppTheme.Unspecified,
                    HOSAppTheme.Light => OSAppTheme.Light,
                    HOSAppTheme.Dark => OSAppTheme.Dark,
                    var _ => OSAppTheme.Light,
                };

                // Assigning UserAppTheme changes what Application reports as RequestedTheme, so it
                // must happen before the read on the next line.
                Application.Current.UserAppTheme = userOsTheme;
                // Publishes the effective theme rather than the requested one, so setting
                // Unspecified announces whatever the OS theme currently is.
                RequestedTheme = Application.Current.RequestedTheme.Map();
            }
        }

        public HOSAppTheme SavedAppTheme
        {
            get
            {
                // Read under the key "SavedAppTheme", with 0 used when nothing has been stored
                // yet.
                var val = Preferences.Get(nameof(SavedAppTheme), 0);

                // Stored ints that match no enum member, such as 7, are read as Unspecified rather
                // than as an undefined enum value.
                if (!Enum.IsDefined(typeof(HOSAppTheme), val))
                {
                    return HOSAppTheme.Unspecified;
                }

                return (HOSAppTheme)val;
            }

            set => Preferences.Set(nameof(SavedAppTheme), (int)value);
        }

        #endregion Properties

        #region IHProvider implementation

        /// <summary>
        /// Created once per instance, but it wraps the shared static subject, so all instances see
        /// the same events. AsObservable hides the subject, so subscribers cannot push themes
        /// themselves.
        /// </summary>
        public IObservable<HOSAppTheme> RequestedThemeObservable { get; } = ThemeSubject.AsObservable();

        public IObservable<bool> IsAppResumeObservable => App.IsAppResumeObservable;

        public Dictionary<string, string> GetBuildInfo() => BuildInfo.GetInfo();

        public void BeginInvokeOnMainThread(Action action)
        {
            MainThread.BeginInvokeOnMainThread(action);
        }

        public Task InvokeOnMainThreadAsync(Action action)
        {
            return MainThread.InvokeOnMainThreadAsync(action);
        }

        public Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            return MainThread.InvokeOnMainThreadAsync(func);
        }

        public Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            return MainThread.InvokeOnMainThreadAsync(funcTask);
        }

        public Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            return MainThread.InvokeOnMainThreadAsync(funcTask);
        }

        public Task ClipboardSetTextAsync(string text)
        {
            return Clipboard.SetTextAsync(text);
        }

        #endregion IHProvider implementation

        public void PhoneDialerOpen(string text)
        {
            try
            {
                // The catch covers logging failures while the call is being queued;
                // PhoneDialer.Open itself runs later on the main thread, outside this try.
                BeginInvokeOnMainThread(() => PhoneDialer.Open(text));
            }
            catch (Exception ex)
            {
                Galralio.Core.Common.Logger.LoggerExtensions.Error(_logger, ex, nameof(PhoneDialerOpen));
            }
        }

        public Task LauncherOpenAsync(string text)
        {
            return FixedLauncher.OpenAsync(text);
        }

        public Task<bool> LauncherCanOpenAsync(string text)
        {
            return FixedLauncher.CanOpenAsync(text);
        }

        public Task<bool> LauncherTryOpenAsync(string text)
        {
            return FixedLauncher.TryOpenAsync(text);
        }

        public Task ShareRequestAsync(string text)
        {
            return FixedShare.RequestAsync(text);
        }

        public Task ShareRequestAsync(string title, string fullPath)
        {
            // The file at fullPath is wrapped in a ShareFile under the given title and handed to
            // FixedShare.
            var request = new ShareFileRequest(title, new ShareFile(fullPath));
            return FixedShare.RequestAsync(request);
        }

        public Task BrowserOpenAsync(string url)
        {
            return Browser.OpenAsync(url);
        }

        public async Task<(double? latitude, double? longitude)> GetLastKnownLocationAsync()
        {
            // Returns the cached fix without requesting a new one; when no fix is known both
            // coordinates come back null.
            var location = await Geolocation.GetLastKnownLocationAsync();

            return (location?.Latitude, location?.Longitude);
        }

        public Task ShareRequestAsync(string title, string text, string url)
        {
            var request = new ShareTextRequest { Title = title, Text = text, Uri = url };

            return FixedShare.RequestAsync(request);
        }

        public Task ShareRequestAsync(string title, string text, string url, string copyTitle, string browserTitle)
        {
            // Same text request as the overload above, plus copy and browser titles passed through
            // to FixedShare.
            var request = new ShareTextRequest { Title = title, Text = text, Uri = url };

            return FixedShare.RequestAsync(request, copyTitle, browserTitle);
        }

        public Task ShareFileRequestAsync(string title, string filePath)
        {
            var request = new ShareFileRequest(title, new ShareFile(filePath));

            return FixedShare.RequestAsync(request);
        }

        /// <summary>
        /// Deep-copies an object by serializing it to memory with BinaryFormatter and deserializing
        /// the bytes into a new graph. T and every object it references must be marked
        /// serializable, or Serialize throws.
        /// </summary>
        public T CookiesClone<T>(T obj)
        {
            using var stream = new MemoryStream();

            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, obj);
            // Rewinds to the start so deserialization reads the bytes that were just written.
            stream.Seek(0, SeekOrigin.Begin);
            return (T)formatter.Deserialize(stream);
        }

        public void HapticFeedbackClick()
        {
            HapticFeedback.Perform(HapticFeedbackType.Click);
        }

        public void HapticFeedbackLongPress()
        {
            HapticFeedback.Perform(HapticFeedbackType.LongPress);
        }

        /// <summary>
        /// Encrypts data for the holder of a public key. The key bytes are parsed by Formatter into
        /// RSA parameters, then RSAPKCS1KeyExchangeFormatter encrypts the data with PKCS#1 v1.5
        /// padding. Input size is bounded by the key, so a 2048-bit key accepts at most 256 - 11 =
        /// 245 bytes.
        /// </summary>
        public byte[] EncryptData(byte[] publicKeyData, byte[] decryptedData)
        {
            using var rsa = new RSACryptoServiceProvider();
            using var publicKey = new MemoryStream(publicKeyData);
            rsa.ImportParameters(Formatter.ReadX509SubjectPublicKeyInfoFormat(publicKey));
            var exchange = new RSAPKCS1KeyExchangeFormatter(rsa).CreateKeyExchange(decryptedData);
            return exchange;
        }
    }
}
