/*
 * Declares saving a MyProfileDto with a required error callback and adding a learning comment from
 * a string. Both calls report a bool.
 */
using Galralio.Core.Models.Dto.Account;

namespace Galralio.Core.Managers.Settings;

public interface ISettingsManager
{
	Task<bool> SaveMyProfileAsync(MyProfileDto profile, Action<int, string> errorAction, CancellationToken cancellationToken = default);

	Task<bool> AddLearningCommentAsync(string data, CancellationToken cancellationToken = default);
}
