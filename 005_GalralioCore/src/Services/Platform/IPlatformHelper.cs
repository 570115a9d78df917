/*
 * Gives the device id synchronously and the advertising id asynchronously.
 */
using System.Threading.Tasks;

namespace Galralio.Core.Services.Platform
{
    public interface IPlatformHelper
    {
        string GetDeviceId();
        
        Task<string> GetAdvertisingIdAsync();
    }
}
