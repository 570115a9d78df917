using Welvelia.Core.Services.Platform;
using Xamarin.Essentials;

namespace Welvelia.Droid.Services;

public class NetworkHelper : INetworkHelper
{
    bool INetworkHelper.IsVPNConnected()
    {
        // Always reports no VPN.
        return false;
    }
}
