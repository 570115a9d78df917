/*
 * String key-value store with a defaulted Get, plus a Container name constant.
 */
namespace Galralio.Core.Services.Platform
{
	public interface IBackupService
	{
		protected const string Container = "backup";

		void Set(string key, string value);

		string Get(string key, string defaultValue);
	}
}
