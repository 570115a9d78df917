/*
 * Decides whether a user holds a named right, optionally alerting when not, and whether developer
 * tools are enabled. The overload without a user reads the current user from settings and
 * delegates to the overload with a user, so both follow one rule: a null user fails, an admin
 * passes every key, and anyone else needs the key in their rights.
 */
using System.Linq;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;

namespace Galralio.Core.Services.Rights
{
    public class RightsService : IRightsService
    {
        private readonly IDialogsService _dialogsService;
        private readonly ISettingsService _settingsService;

        public RightsService(IDialogsService dialogsService, ISettingsService settingsService)
        {
            _dialogsService = dialogsService;
            _settingsService = settingsService;
        }

        private bool IsDevUser => _settingsService.UserInfo?.IsSuperAdmin ?? false;

        public bool CheckRights(string rightKey, bool needUserNotify = true)
        {
            return CheckRights(_settingsService.UserInfo, rightKey, needUserNotify);
        }

        public bool CheckRights(UserInfoModelDto user, string rightKey, bool needUserNotify = true)
        {
            if (user == null) return false;

            if (user.IsAdmin || user.Rights.Contains(rightKey)) return true;

            // The alert is not awaited, so false is returned at once while the dialog is still
            // showing.
            if (needUserNotify) _dialogsService.AlertAsync("Нет прав", "Внимание", "Ок").FireAndForget();

            return false;
        }

        /// <summary>
        /// On for debug builds, any non-store build, or a super-admin. The internal-build variant
        /// below needs both a non-store build and a super-admin.
        /// </summary>
        public bool DevToolsIsEnable => HProvider.Shared.IsDebug || !HProvider.Shared.IsStoreDistribution || IsDevUser;

        public bool DevToolsIsEnableForInternalBuild => !HProvider.Shared.IsStoreDistribution && IsDevUser;
    }
}
