/*
 * Backs an error screen with a title and description, which default to a generic message when they
 * are empty. Creating it closes any current toast without waiting. The reboot command checks
 * network access and then runs the owner's update callback and command.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Controls
{
	public class WithoutInternetControlViewModel : BasePageViewModel
	{
		private readonly Func<Task> _funcUpdate;
		private readonly ICommand _updateCommand;
		private readonly INetworkService _networkService;

		public WithoutInternetControlViewModel(
			INetworkService networkService,
			Func<Task> funcUpdate = null,
			ICommand updateCommand = null,
			ICommand backCommand = null,
			string title = null,
			string description = null)
		{
			_networkService = networkService;

            _funcUpdate = funcUpdate;
			_updateCommand = updateCommand;
			BackCommand = backCommand;
			RebootCommand = this.CreateCommandFromTask(Reboot);
			Title = string.IsNullOrEmpty(title) ? "Что-то пошло не так" : title;
			Description = string.IsNullOrEmpty(description) ? "Проверьте подключение к интернету или попробуйте перезагрузить приложение" : description;
			var dialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
			if (dialogsService == null)
			{
				return;
			}

			// The dialogs service is resolved from the container and skipped when it is missing.
			// The close is not awaited, so construction never blocks on it.
			dialogsService.CloseCurrentToastAsync().FireAndForget();
		}

		public ICommand RebootCommand { get; }
		public ICommand BackCommand { get; }
		public string Title { get; private set; }
		public string Description { get; private set; }

		/// <summary>
		/// IsBusy is cleared only when the network check fails. On success it stays set, and the
		/// update delegate is started without being awaited.
		/// </summary>
		private async Task Reboot()
		{
			MainContentState.IsBusy = true;
			if (!await _networkService.CheckAvailableNetworkAccess())
			{
				MainContentState.IsBusy = false;
				return;
			}
			_funcUpdate?.Invoke();
			_updateCommand?.Execute(null);
		}
	}
}
