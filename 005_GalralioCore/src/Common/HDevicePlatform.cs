/*
 * Models a device platform as a value type identified by its name string, with ready-made Android
 * and iOS instances and implicit conversions to and from the MobileOs enum. Equality, hashing and
 * both operators all rest on an ordinal comparison of the stored name.
 */
using System;
using Galralio.Core.Enums;
using static Galralio.Core.Enums.MobileOs;

namespace Galralio.Core.Common
{
    /// <summary>
    /// Выполняет роль перечисления, но можно конструировать новые платформы
    /// </summary>
    public readonly struct HDevicePlatform : IEquatable<HDevicePlatform>
    {
        /// <summary>
        /// Platform from Android system
        /// </summary>
        public static HDevicePlatform Android { get; } = new("Android");

        /// <summary>
        /// Platform from iOS system
        /// </summary>
        public static HDevicePlatform iOS { get; } = new("iOS");

        /// <summary>
        /// This is null only in default(HDevicePlatform), because the constructor rejects null and
        /// empty strings; GetHashCode and ToString guard for that case.
        /// </summary>
        private readonly string _devicePlatform;

        private HDevicePlatform(string devicePlatform)
        {
            if (devicePlatform == null)
            {
                throw new ArgumentNullException(nameof(devicePlatform));
            }

            if (devicePlatform.Length == 0)
            {
                throw new ArgumentException(nameof(devicePlatform));
            }

            _devicePlatform = devicePlatform;
        }

        /// <summary>
        /// Создает новую платформу при помощи строки
        /// </summary>
        /// <param name="devicePlatform">Platform name</param>
        /// <returns>Device platform structure</returns>
        public static HDevicePlatform Create(string devicePlatform) =>
            new(devicePlatform);

        public bool Equals(HDevicePlatform other) =>
            Equals(other._devicePlatform);

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so Create("android") is not equal to
        /// Android.
        /// </summary>
        internal bool Equals(string other) =>
            string.Equals(_devicePlatform, other, StringComparison.Ordinal);

        public override bool Equals(object obj) =>
            obj is HDevicePlatform platform && Equals(platform);

        public override int GetHashCode() =>
            _devicePlatform != null ? _devicePlatform.GetHashCode() : 0;

        public override string ToString() =>
            _devicePlatform ?? string.Empty;

        public static bool operator ==(HDevicePlatform left, HDevicePlatform right) =>
            left.Equals(right);

        public static bool operator !=(HDevicePlatform left, HDevicePlatform right) =>
            !left.Equals(right);

        /// <summary>
        /// Every enum value other than MobileOs.Android becomes iOS, not just Ios.
        /// </summary>
        public static implicit operator HDevicePlatform(MobileOs val) =>
            val == MobileOs.Android ? Android : iOS;

        /// <summary>
        /// Only an exact match with Android converts back to MobileOs.Android. Custom platforms
        /// from Create and default values all become Ios.
        /// </summary>
        public static implicit operator MobileOs(HDevicePlatform val) =>
            val == Android ? MobileOs.Android : Ios;
    }
}
