/*
 * Clears every WebView cookie through Android's CookieManager, logging progress and errors instead
 * of throwing. Instance offers a shared object, though the public constructor also allows other
 * instances.
 */
using System;
using Android.Webkit;
using Galralio.Core.Common;
using Galralio.Core.Common.Logger;
using Galralio.Core.Services.Platform;
using Galralio.Droid.Extensions;
using Serilog;
using Xamarin.Forms.Internals;

namespace Galralio.Droid.Services
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class CookiesHelper : ICookiesHelper
    {
        public static CookiesHelper Instance { get; } = new();

        private ILogger _logger;

        public CookiesHelper()
        {
            _logger = this.Logger();
        }

        public void ClearAll()
        {
            try
            {
                _logger.InformationEx();
                var cookieManager = CookieManager.Instance;
                // When the manager is null or IsNotAlive reports it unusable, removal is skipped
                // and only an error is logged.
                if (cookieManager == null || cookieManager.IsNotAlive())
                {
                    _logger.Error("CookieManager Is Not Alive");
                    return;
                }

                _logger.InformationEx($"CookieManager Has Cookie: {cookieManager.HasCookies}");
                // Passing null means no completion callback. The method does not wait for removal,
                // so the next log line only records that removal was requested.
                cookieManager.RemoveAllCookies(null);
                _logger.InformationEx("AllCookie Removed");
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }
    }
}
