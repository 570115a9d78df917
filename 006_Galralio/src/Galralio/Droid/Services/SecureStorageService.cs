/*
 * Stores and reads strings in encrypted shared preferences, one preferences file per container
 * name, secure by default. Set and Get rebuild the master key and the preferences object on every
 * call, and both log and swallow errors: Set then returns false and Get returns the caller's
 * default. A null or empty value removes the key instead of storing it.
 */
using System;
using Galralio.Core.Common.Logger;
using Galralio.Core.Services.Platform;
using Serilog;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace Galralio.Droid.Services;


public class SecureStorageService : ISecureStorageService
{
    private readonly ILogger _logger;

    public SecureStorageService()
    {
        _logger = this.Logger();
    }

    public bool Set(string key, string value, string container = "secure")
    {
        try
        {
            var sharedPreferences = GetEncryptedSharedPreferences(container);
            var editor = sharedPreferences.Edit();
            // Apply writes asynchronously, so true means the edit was queued, not that it reached
            // disk.
            if (editor != null)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    editor.PutString(key, value);
                }
                else
                {
                    editor.Remove(key);
                }
                
                editor.Apply();
                return true;
            }
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }

        return false;
    }

    public string Get(string key, string defaultValue, string container = "secure")
    {
        try
        {
            var sharedPreferences = GetEncryptedSharedPreferences(container);
            if (sharedPreferences != null)
            {
                return sharedPreferences.GetString(key, defaultValue);
            }
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }

        return defaultValue;
    }
    
    #region private methods
    private static Android.Content.ISharedPreferences GetEncryptedSharedPreferences(string container)
    {
        var context = Android.App.Application.Context;

        // The master key uses AES-256 GCM; preference names are encrypted with AES-256 SIV, which
        // is deterministic so a key always maps to the same stored entry, and values with AES-256
        // GCM.
        var masterKey = new AndroidX.Security.Crypto.MasterKey.Builder(context)
            .SetKeyScheme(AndroidX.Security.Crypto.MasterKey.KeyScheme.Aes256Gcm)
            .Build();
        
        var encryptedSharedPreferences = AndroidX.Security.Crypto.EncryptedSharedPreferences.Create(
            context,
            container,
            masterKey,
            AndroidX.Security.Crypto.EncryptedSharedPreferences.PrefKeyEncryptionScheme.Aes256Siv,
            AndroidX.Security.Crypto.EncryptedSharedPreferences.PrefValueEncryptionScheme.Aes256Gcm
        );

        return encryptedSharedPreferences;
    }
    #endregion
}
