/*
 * Declares a host contract covering build and device details, network state, theme values with
 * change streams, main-thread dispatch, and calls for launching, sharing, clipboard, dialer,
 * browser, location, haptics and encryption. Observables report theme and resume changes, and the
 * settable theme properties and two restriction flags let callers store state on the implementing
 * object.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Enums;

namespace Galralio.Core
{
    public interface IHProvider
    {
        string AppVersion { get; }
        string AppBuild { get; }
        string AppBuildFullString { get; }
        string OSVersion { get; }
        string BuildPlatform { get; }
        HDevicePlatform DevicePlatform { get; }
        string? DeviceManufacturer { get; }
        string? DeviceModel { get; }
        HNetworkAccess NetworkAccess { get; }
        bool IsDebug { get; }
        bool IsStoreDistribution { get; }
        bool IsInternalDistribution { get; }
        bool IsPushServicesAvailable { get; set; }
        bool IsBackgroundRestricted { get; set; }
        string CacheDirectory { get; }
        bool IsMainThread { get; }
        IObservable<HOSAppTheme> RequestedThemeObservable { get; }
        HOSAppTheme LastKnownSystemTheme { get; set; }
        HOSAppTheme RequestedTheme { get; set; }
        HOSAppTheme UserAppTheme { get; set; }
        HOSAppTheme SavedAppTheme { get; set; }
        
        IObservable<bool> IsAppResumeObservable { get; }

        Dictionary<string, string> GetBuildInfo();
        /// <summary>
        /// BeginInvokeOnMainThread returns void, so the caller cannot await the action or observe
        /// its exceptions; the InvokeOnMainThreadAsync overloads return a Task for that purpose.
        /// </summary>
        void BeginInvokeOnMainThread(Action action);
        Task InvokeOnMainThreadAsync(Action action);
        Task<T> InvokeOnMainThreadAsync<T>(Func<T> func);
        /// <summary>
        /// For an async lambda, C# overload resolution picks this overload or the
        /// Func&lt;Task&lt;T&gt;&gt; one over the Action form, so the lambda's task is what gets
        /// passed.
        /// </summary>
        Task InvokeOnMainThreadAsync(Func<Task> funcTask);
        Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask);
        Task ClipboardSetTextAsync(string text);
        void PhoneDialerOpen(string text);
        Task LauncherOpenAsync(string text);
        Task<bool> LauncherCanOpenAsync(string text);
        Task<bool> LauncherTryOpenAsync(string text);
        Task ShareRequestAsync(string text);
        Task ShareRequestAsync(string title, string fullPath);
        Task BrowserOpenAsync(string url);
        /// <summary>
        /// Either coordinate can be null, so check both before use.
        /// </summary>
        Task<(double? latitude, double? longitude)> GetLastKnownLocationAsync();
        Task ShareRequestAsync(string title, string text, string url);
        Task ShareRequestAsync(string title, string text, string url, string copyTitle, string browserTitle);
        Task ShareFileRequestAsync(string title, string filePath);
        
        T CookiesClone<T>(T obj);
        void HapticFeedbackClick();
        void HapticFeedbackLongPress();
        /// <summary>
        /// Takes the public key and the plaintext as raw bytes and returns bytes; the algorithm is
        /// left to the implementation.
        /// </summary>
        byte[] EncryptData(byte[] publicKeyData, byte[] decryptedData);
    }
}
