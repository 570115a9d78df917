/*
 * Platform hook that reports whether a VPN is connected.
 */
namespace Galralio.Core.Services.Platform
{
    public interface INetworkHelper
    {
        bool IsVPNConnected();
    }
}
