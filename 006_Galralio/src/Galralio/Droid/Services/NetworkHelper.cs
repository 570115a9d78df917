/*
 * Answers the VPN check on Android with a fixed false.
 */
using Galralio.Core.Services.Platform;
using Xamarin.Essentials;

namespace Galralio.Droid.Services;

public class NetworkHelper : INetworkHelper
{
    bool INetworkHelper.IsVPNConnected()
    {
        // Always reports no VPN.
        return false;
    }
}
