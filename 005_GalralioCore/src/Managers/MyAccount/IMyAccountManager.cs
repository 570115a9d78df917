/*
 * Declares a single asynchronous read that returns a HeaderInfoModel.
 */
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Managers.MyAccount;

public interface IMyAccountManager
{
    Task<HeaderInfoModel> GetHeaderInfoAsync(CancellationToken cancellationToken = default);
}
