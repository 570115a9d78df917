/*
 * Stores and reads strings through Xamarin.Essentials Preferences in a separate "backup" store,
 * kept apart from the default preferences. Get returns defaultValue when the key is absent.
 */
using Galralio.Core.Services.Platform;
using Xamarin.Essentials;

namespace Galralio.Droid.Services
{
    public class BackupService : IBackupService
    {
        public void Set(string key, string value)
        {
            Preferences.Set(key, value, "backup");
        }

        public string Get(string key, string defaultValue)
        {
            return Preferences.Get(key, defaultValue, "backup");
        }
    }
}
