/*
 * Reads reseller school settings and sends an application through IResellerSchoolApi with
 * DefaultRetry. Each method returns the raw API Result, or null when CheckResponse fails.
 */
using Galralio.Core.Enums;
using Galralio.Core.Services.Http.Api;
using System.Threading;
using System.Threading.Tasks;

namespace Galralio.Core.Managers.ResellerSchool;

public class ResellerSchoolManager : BaseManager<IResellerSchoolApi>, IResellerSchoolManager
{
    public ResellerSchoolManager(IResellerSchoolApi api) : base(api)
    {
    }

    public async Task<Models.RestResponses.Account.ResellerSchoolSettings> GetResellerSchoolSettingsAsync(CancellationToken cancellationToken = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.GetResellerSchoolSettingsAsync(ctPolly),
            cancellationToken,
            retryPolicy:RetryPolicyTypes.DefaultRetry);
        return CheckResponse(response) ? response?.Result : null;
    }

    /// <summary>
    /// Takes no payload. Because the BaseResponse returned is the API's Result, callers see null
    /// both when the check fails and when the Result is missing.
    /// </summary>
    public async Task<Models.RestResponses.BaseResponse> SendApplicationAsync(CancellationToken cancellationToken = default)
    {
        var response = await HttpService.RequestAsync(ctPolly => Api.SendApplicationAsync(ctPolly),
            cancellationToken,
            retryPolicy: RetryPolicyTypes.DefaultRetry);
        return CheckResponse(response) ? response?.Result : null;
    }
}
