/*
 * Saves the user's profile and adds learning comments through ISettingsApi. Each request is
 * wrapped in HttpService.RequestAsync with the default retry policy and checked by CheckResponse.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Http;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Services.Authorization;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Http.Api;
using Galralio.Core.Services.Http.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace Galralio.Core.Managers.Settings
{
    public class SettingsManager : BaseManager<ISettingsApi>, ISettingsManager
    {
        public SettingsManager(ISettingsApi api) : base(api)
        {
        }

        public async Task<bool> SaveMyProfileAsync(MyProfileDto profile, Action<int, string> errorAction, CancellationToken cancellationToken = default)
        {
            var request = profile;
            var response = await HttpService.RequestAsync(x => Api.SaveMyProfileAsync(request, x), cancellationToken, retryPolicy: RetryPolicyTypes.DefaultRetry);
            // Passing errorAction makes CheckResponse hand the error code and text to the caller
            // instead of alerting. If the caller passes null, the default alert path applies.
            return CheckResponse(response, errorAction: errorAction);
        }

        public async Task<bool> AddLearningCommentAsync(string data, CancellationToken cancellationToken = default)
        {
            var response = await HttpService.RequestAsync(x => Api.AddLearningCommentAsync(data, x), cancellationToken, retryPolicy: RetryPolicyTypes.DefaultRetry);
            // Uses the default notification, so a failure with a non-blank message and a code
            // other than 401, up to 500, starts an alert.
            return CheckResponse(response);
        }
    }
}
