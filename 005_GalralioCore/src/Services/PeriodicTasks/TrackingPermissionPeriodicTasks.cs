/*
 * Requests tracking permission through the permissions helper at most once per seven days, with
 * the period bookkeeping done by the base class.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Navigation;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Permissions;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.PeriodicTasks
{
    public class TrackingPermissionPeriodicTasks : BasePeriodicTasks
    {
        private readonly IPermissionsHelper _permissionsHelper;

        public TrackingPermissionPeriodicTasks(ISettingsService settings, IPermissionsHelper permissionsHelper)
            : base(TimeSpan.FromDays(7), settings)
        {
            _permissionsHelper = permissionsHelper;
            
            // On first construction the run date is set to now, so the first request comes only
            // after a full period, not at first launch.
            if (GetLastRunDate() is null)
            {
                SetLastRunDate();
            }
        }

        protected override async Task<bool> Execute()
        {
            await _permissionsHelper.CheckAndRequestTrackingAsync(true);
            // The helper's outcome is not inspected, so the date is recorded after every request.
            return true;
        }
    }
}
