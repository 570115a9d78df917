// Stand-in for Syncfusion.Licensing.SyncfusionLicenseProvider: a key can be registered, but no key
// is ever valid here, so the licence check stays in force.
using System;

namespace Syncfusion.Licensing
{
    public enum Platform
    {
        Xamarin
    }

    public static class SyncfusionLicenseProvider
    {
        static string registeredKey;

        public static void RegisterLicense(string licenseKey)
        {
            registeredKey = licenseKey;
        }

        public static bool ValidateLicense(Platform platform) => ValidateLicense(platform, out _);

        public static bool ValidateLicense(Platform platform, out string validationMessage)
        {
            validationMessage = string.IsNullOrWhiteSpace(registeredKey)
                ? "No license key has been registered."
                : "The registered license key is not valid.";
            return false;
        }
    }
}
