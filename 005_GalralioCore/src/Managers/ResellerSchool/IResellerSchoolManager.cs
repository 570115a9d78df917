/*
 * Declares reading ResellerSchoolSettings and sending an application that takes no input and
 * returns a non-generic BaseResponse.
 */
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Account;

namespace Galralio.Core.Managers.ResellerSchool;

public interface IResellerSchoolManager
{
    Task<ResellerSchoolSettings> GetResellerSchoolSettingsAsync(CancellationToken cancellationToken = default);
    Task<BaseResponse> SendApplicationAsync(CancellationToken cancellationToken = default);
}
