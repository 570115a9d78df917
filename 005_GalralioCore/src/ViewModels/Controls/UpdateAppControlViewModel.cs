/*
 * Opens the app's store page so the user can update the app. The store chosen depends on the
 * platform and on whether push services are available.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Controls
{
	public class UpdateAppControlViewModel : BasePageViewModel
	{
		public UpdateAppControlViewModel()
		{
			UpdateAppCommand = this.CreateCommandFromTask(UpdateAppAsync);
		}

		public ICommand UpdateAppCommand { get; }

		private async Task UpdateAppAsync()
		{
			if (HProvider.Shared.DevicePlatform.Equals(HDevicePlatform.iOS))
			{
				await HProvider.Shared.LauncherOpenAsync("https://apps.apple.com/ru/app/galralio-%D0%BA%D1%83%D0%BF%D0%B8%D1%82%D1%8C-%D0%BF%D1%80%D0%BE%D0%B2%D0%B5%D1%80%D0%B8%D1%82%D1%8C-%D0%B0%D0%B2%D1%82%D0%BE/id1477603193");
			}

			// iOS opens the App Store first. Then, on any platform, if push services are available
			// the market link opens directly. Otherwise the alternative store is tried, and the
			// market link is used only when that fails.
			var nextState = HProvider.Shared.IsPushServicesAvailable;
			if (!nextState)
				nextState = !await HProvider.Shared.LauncherTryOpenAsync("rustore://apps.rustore.ru/app/ru.galralio.new");
			if (nextState)
				await HProvider.Shared.LauncherTryOpenAsync("market://details?id=ru.galralio.new");
		}
	}
}
