// Stand-in for Xamarin.Essentials.DeviceInfo and DevicePlatform: the platform is the one the
// host's Xamarin.Forms platform services name; the rest describes this machine.
using System;
using System.Runtime.InteropServices;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string devicePlatform;

        public static DevicePlatform Android { get; } = new DevicePlatform(nameof(Android));
        public static DevicePlatform iOS { get; } = new DevicePlatform(nameof(iOS));
        public static DevicePlatform UWP { get; } = new DevicePlatform(nameof(UWP));
        public static DevicePlatform Tizen { get; } = new DevicePlatform(nameof(Tizen));
        public static DevicePlatform Unknown { get; } = new DevicePlatform(nameof(Unknown));

        DevicePlatform(string devicePlatform)
        {
            if (string.IsNullOrEmpty(devicePlatform))
                throw new ArgumentException(nameof(devicePlatform));

            this.devicePlatform = devicePlatform;
        }

        public static DevicePlatform Create(string devicePlatform) => new DevicePlatform(devicePlatform);

        public bool Equals(DevicePlatform other) => string.Equals(devicePlatform, other.devicePlatform, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => devicePlatform == null ? 0 : devicePlatform.GetHashCode();

        public override string ToString() => devicePlatform ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform
        {
            get
            {
                var name = Device.PlatformServices == null ? null : Device.RuntimePlatform;
                return string.IsNullOrEmpty(name) ? DevicePlatform.Unknown : DevicePlatform.Create(name);
            }
        }

        public static string VersionString => Environment.OSVersion.Version.ToString();

        /// <summary>
        /// In this stub Model gives the OS description, where Xamarin.Essentials gives the device's
        /// model name.
        /// </summary>
        public static string Model => RuntimeInformation.OSDescription;

        /// <summary>
        /// In this stub Manufacturer gives the processor architecture, unlike Xamarin.Essentials,
        /// which gives the name of the device's maker.
        /// </summary>
        public static string Manufacturer => RuntimeInformation.OSArchitecture.ToString();
    }
}
