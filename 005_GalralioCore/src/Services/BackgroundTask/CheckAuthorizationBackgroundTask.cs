/*
 * Every three minutes this hands the whole tick to the authorization service's
 * CheckAuthIfUserInfoUpdateAwaitedOrUpdateAuthTokenAsync. Nothing here calls Stop, so the task
 * runs until it is stopped from outside.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.BackgroundTask.Base;

namespace Galralio.Core.Services.BackgroundTask
{
    public class CheckAuthorizationBackgroundTask : Base.BackgroundTask
    {
        private const int IntervalCheckAuthInMinutes = 3;
        private readonly IAuthorizationService _authorizationService;

        public CheckAuthorizationBackgroundTask(IAuthorizationService authorizationService)
        {
            _authorizationService = authorizationService;
        }

        protected override TimeSpan Interval => TimeSpan.FromMinutes(IntervalCheckAuthInMinutes);

        protected override Task ExecuteAsync()
        {
            // The service's task is returned without await, so any exception it carries reaches
            // the caller of ExecuteAsync unchanged.
            return _authorizationService.CheckAuthIfUserInfoUpdateAwaitedOrUpdateAuthTokenAsync();
        }
    }
}
