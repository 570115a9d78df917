// Stand-in for Xamarin.Essentials.Permissions: this machine asks no user, so a permission is
// Denied until the app requests it, and a request grants it for the rest of the run.
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    public static partial class Permissions
    {
        static readonly ConcurrentDictionary<Type, PermissionStatus> Statuses = new ConcurrentDictionary<Type, PermissionStatus>();

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();

            public abstract void EnsureDeclared();

            public abstract bool ShouldShowRationale();
        }

        public class BasePlatformPermission : BasePermission
        {
            public override Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(Statuses.TryGetValue(GetType(), out var status) ? status : PermissionStatus.Denied);

            public override Task<PermissionStatus> RequestAsync()
            {
                Statuses[GetType()] = PermissionStatus.Granted;
                return Task.FromResult(PermissionStatus.Granted);
            }

            /// <summary>
            /// This stub checks nothing here, where Xamarin.Essentials throws a PermissionException
            /// when the app does not declare the permission.
            /// </summary>
            public override void EnsureDeclared()
            {
            }

            /// <summary>
            /// Always false in this stub; on Android Xamarin.Essentials asks the system, which can
            /// answer true.
            /// </summary>
            public override bool ShouldShowRationale() => false;
        }

        public class Camera : BasePlatformPermission
        {
        }

        public class StorageRead : BasePlatformPermission
        {
        }

        public class StorageWrite : BasePlatformPermission
        {
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
        }
    }
}
