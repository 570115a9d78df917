/*
 * Right checks by key, either without a user or against a given UserInfoModelDto, with
 * needUserNotify defaulting to true, plus two dev-tools flags.
 */
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Services.Rights
{
    public interface IRightsService
    {
        bool DevToolsIsEnable { get; }
        bool DevToolsIsEnableForInternalBuild { get; }
        bool CheckRights(string rightKey, bool needUserNotify = true);
        bool CheckRights(UserInfoModelDto user, string rightKey, bool needUserNotify = true);
    }
}
