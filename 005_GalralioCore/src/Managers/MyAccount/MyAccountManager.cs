/*
 * Fetches the account header info through the shared HTTP service and returns it only when the
 * response passes CheckResponse; otherwise it returns null.
 */
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Services.Http.Api;
using Serilog;

namespace Galralio.Core.Managers.MyAccount
{
    /// <inheritdoc cref="IMyAccountManager" />
    public class MyAccountManager : BaseManager<IMyAccountApi>, IMyAccountManager
    {
        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="api"></param>
        public MyAccountManager(IMyAccountApi api)
            : base(api)
        {
        }

        /// <inheritdoc />
        public async Task<HeaderInfoModel?> GetHeaderInfoAsync(CancellationToken cancellationToken = default)
        {
            var result = await HttpService.RequestAsync(ctPolly => Api.GetHeaderInfoAsync(ctPolly), cancellationToken);

            // A failed check yields null, so callers cannot tell a rejected response from an empty
            // one.
            return CheckResponse(result, false) ? result.Result : null;
        }
    }
}
