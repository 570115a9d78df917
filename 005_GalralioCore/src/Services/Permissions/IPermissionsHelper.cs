/*
 * Permission checks for camera, storage, push notifications, tracking and location, each returning
 * a bool. The CheckAndRequest variants take needOpenSettings, which defaults to true. Push and
 * location also have check-only variants without that flag.
 */
using System.Threading.Tasks;

namespace Galralio.Core.Services.Permissions
{
    public interface IPermissionsHelper
    {
        Task<bool> CheckAndRequestCameraAsync(bool needOpenSettings = true);

        Task<bool> CheckAndRequestStorageReadAsync(bool needOpenSettings = true);
        
        Task<bool> CheckPushNotificationsAsync();
        
        Task<bool> CheckAndRequestPushNotificationsAsync(bool needOpenSettings = true);
        
        Task<bool> CheckAndRequestTrackingAsync(bool needOpenSettings = true);

        Task<bool> CheckLocationAsync();
        
        Task<bool> CheckAndRequestLocationAsync(bool needOpenSettings = true);
    }
}
