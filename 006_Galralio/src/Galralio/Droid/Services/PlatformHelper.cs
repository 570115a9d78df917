/*
 * Supplies a device id and the Google advertising id. The device id is looked up once per instance
 * and cached: Build.Serial first, then the Settings.Secure Android id, with empty string when both
 * fail. The advertising id lookup runs on a pool thread and yields empty string on any failure.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Galralio.Core.Common.Logger;
using Galralio.Core.Services.Platform;
using Google.Ads.Identifier;
using Google.Android.Material.Tabs;
using Serilog;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using static Android.Provider.Settings;
using Resource = Galralio.Droid.Resource;
using Application = Android.App.Application;

namespace Galralio.Droid.Services;

[Android.Runtime.Preserve(AllMembers = true)]
public class PlatformHelper : IPlatformHelper
{
    private string _deviceId = string.Empty;

    public string GetDeviceId()
    {
        if (!string.IsNullOrWhiteSpace(_deviceId))
        {
            return _deviceId;
        }
        
        // Blank values and the placeholders unknown and 0 are treated as having no serial.
        _deviceId = Build.Serial;

        if (string.IsNullOrWhiteSpace(_deviceId) || _deviceId == "unknown" || _deviceId == "0")
        {
            try
            {
                var context = Application.Context;
                _deviceId = Secure.GetString(context.ContentResolver, Secure.AndroidId);
            }
            catch (Exception e)
            {
                this.Logger().Warning("Unable to get id: " + e);
            }
        }

        // Only null is replaced here; a blank result is not served from the cache, because the
        // check at the top returns only non-blank values, so the lookup repeats on the next call.
        if (_deviceId == null)
        {
            _deviceId = string.Empty;
        }
        
        return _deviceId;
    }

    public async Task<string> GetAdvertisingIdAsync()
    {
        AdvertisingIdClient.Info idInfo = null;
        try
        {
            // GetAdvertisingIdInfo blocks and must not run on the main thread, hence Task.Run.
            await Task.Run(() =>
            {
                var context = Application.Context;
                idInfo = AdvertisingIdClient.GetAdvertisingIdInfo(context);
            }).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            this.Logger().Error(e);
        }

        return idInfo?.Id ?? string.Empty;
    }
}
