/*
 * Every three minutes this calls the account updates service's UpdateDataAsync and exposes itself
 * through IUpdatesBackgroundTask. It has no stop condition of its own.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Services.Account;
using Galralio.Core.Services.BackgroundTask.Base;
using Galralio.Core.Services.BackgroundTask.Interfaces;

namespace Galralio.Core.Services.BackgroundTask
{
    public class CheckUpdatesBackgroundTask : Base.BackgroundTask, IUpdatesBackgroundTask
    {
        private const int IntervalCheckAuthInMinutes = 3;
        private readonly IAccountUpdatesService _accountUpdatesService;

        public CheckUpdatesBackgroundTask(IAccountUpdatesService accountUpdatesService)
        {
            _accountUpdatesService = accountUpdatesService;
        }

        protected override TimeSpan Interval => TimeSpan.FromMinutes(IntervalCheckAuthInMinutes);

        protected override Task ExecuteAsync()
        {
            // The task is returned without await, so failures surface through it to the caller.
            return _accountUpdatesService.UpdateDataAsync();
        }
    }
}
