/*
 * Backs a dismissible banner that asks the user a yes/no question and sends an analytics event for
 * each choice. "Yes" opens the add-car page with the stored checks types and analytic key. "No"
 * keeps the banner but marks it closed and swaps the title for a follow-up message. Close sets a
 * settings flag and then invokes the owner's callback. The help command opens a story looked up by
 * id, when one is configured.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Controls
{
	public class InfoBannerViewModel : BaseViewModel
	{
		private readonly IInAppCommunicationsManager _inAppCommunicationsManager;
		private readonly System.Action _closeAction;
		private readonly int? _storyId;
		private readonly ChecksType[] _checksTypes;
		private readonly string _analyticKey;

		public InfoBannerViewModel(
			int? storyId,
			ChecksType[] checksTypes,
			System.Action closeAction,
			string analyticKey)
		{
			// Resolved from the shared container rather than injected. WhatSectionIsThisAsync
			// checks it for null before use.
			_inAppCommunicationsManager = BaseCompositionRoot.Container.Resolve<IInAppCommunicationsManager>();
			_storyId = storyId;
			_closeAction = closeAction;
			_checksTypes = checksTypes;
			_analyticKey = analyticKey;
			YesCommand = this.CreateCommandFromTask(ShowAddCarAsync);
			NotCommand = this.CreateCommandFromAction(NotAction);
			WhatSectionIsThisCommand = this.CreateCommandFromTask(WhatSectionIsThisAsync);
			CloseCommand = this.CreateCommandFromAction(CloseAction);
			Title = "Выкупали авто из\u00A0этого списка?";
		}

		public ICommand YesCommand { get; }
		public ICommand NotCommand { get; }
		public ICommand WhatSectionIsThisCommand { get; }
		public ICommand CloseCommand { get; }

		[Reactive]
		public bool IsClose { get; private set; }

		[Reactive]
		public string Title { get; private set; }

		private async Task ShowAddCarAsync()
		{
			ClickstreamProvider.Instance.Send(new LorvitraOptionBlockV0("next", _analyticKey, "checks_my_auto"));
			await NavigationManager.ShowAutotekaAddMyCarsPageAsync(new AutotekaAddMyCarsNavigationParameter(_checksTypes, _analyticKey));
		}

		private void NotAction()
		{
			ClickstreamProvider.Instance.Send(new LorvitraOptionBlockV0("close", _analyticKey, "checks_my_auto"));
			// Only flips state for the view. The banner object stays alive until CloseCommand runs
			// the owner's callback.
			IsClose = true;
			Title = "Окей. Как\u00A0выкупите, добавляйте в\u00A0«Мои\u00A0авто» — там\u00A0удобный учёт";
		}

		private void CloseAction()
		{
			ClickstreamProvider.Instance.Send(new LorvitraOptionBlockV0("close", _analyticKey, "checks_forget_my_auto"));
			// Persists the flag before the callback so it is already stored when the owner removes
			// the banner.
			SettingsService.ShowGarageAutotekaBanner = true;
			_closeAction?.Invoke();
		}

		private async Task WhatSectionIsThisAsync()
		{
			// Without a story id or a resolved manager, the command does nothing and sends no
			// analytics event.
			if (!_storyId.HasValue || _inAppCommunicationsManager == null)
			{
				return;
			}
			ClickstreamProvider.Instance.Send(new LorvitraOptionBlockV0("next", _analyticKey, "checks_forget_my_auto"));
			var story = await _inAppCommunicationsManager.GetByIdAsync(_storyId.Value);
			// An unknown id gives no navigation, although the analytics event has already been
			// sent.
			if (story == null)
			{
				return;
			}

			await NavigationManager.ShowStoryPageAsync(story);
		}
	}
}
