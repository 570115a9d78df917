// Stand-in for Plugin.Badge of the AppBadges package: the number on the app's launcher icon.
// A plain device feature: the launcher here keeps the number that the app sets.
namespace Plugin.Badge
{
	public interface IBadge
	{
		void SetBadge(int badgeNumber);
	}

	public static class Badge
	{
		public static IBadge Current { get; } = new LauncherBadge();

		sealed class LauncherBadge : IBadge
		{
			int number;

			public void SetBadge(int badgeNumber) => System.Threading.Volatile.Write(ref number, badgeNumber);
		}
	}
}
