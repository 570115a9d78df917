/*
 * Backs a page where the user enters an ID for an eco offer, checks it, and submits it to the
 * eco-offer manager. The continue command is enabled only while the input passes validation. On
 * submit, spaces are removed and the text is parsed as a number. On success it sends a "continue"
 * clickstream event, opens the success page, then closes this page. A separate command opens the
 * privacy policy in a browser, and a handled back press sends a "close" event.
 */
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Base;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Common.Inputs.Validators.Base;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.EcoOffer;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using System.Runtime;

using System.Reactive.Linq;
using Galralio.Core.Models.RestResponses.Account;

using System.Reactive.Subjects;
using Galralio.Core.ViewModels.Tariffs.Items;

namespace Galralio.Core.ViewModels.Tariffs.EcoOffer
{
	#region -- AttachDorviraIdPageViewModel --
	public class AttachDorviraIdPageViewModel : BasePageViewModel
	{
		private readonly ISettingsService _settingsService;
		private readonly IEcoOfferManager _ecoOfferManager;

		public IInputEntity<string> DorviraId { get; }

		public AttachDorviraIdPageViewModel(
			ISettingsService settingsService, IEcoOfferManager ecoOfferManager)
		{
			_settingsService = settingsService;
			_ecoOfferManager = ecoOfferManager;

			// The validator turns the entered string into a char array, with null becoming empty,
			// and back into a string before the inner validators run; the empty check is its own
			// validator, so DorviraIdValidator is told to skip it.
			DorviraId = new InputEntity<string>()
			{
				Validator = new ValidationGroup<string, char[]>(str => str?.ToCharArray() ?? new char[0])
				{
					new ValidationGroup<char[], string>(chars => new string(chars))
					{
						new NullOrEmptyValidator<string>(),
						new DorviraIdValidator
						{
							ValidateNullOrEmpty = false
						},
					}
				}
			};

			// Emits on each change of the input's validity and is passed as canExecute below,
			// which keeps the continue command disabled while the ID is invalid.
			var dorviraIdValid = this
				.WhenAnyValue(o => o.DorviraId.IsValidationValid);

			OpenPrivacyPolicyCommand = this.CreateCommandFromTask(OpenPrivacyPolicyAsync);

			ShowSuccessPageCommand = this.CreateCommandFromTask(
				ShowSuccessPage,
				canExecute: dorviraIdValid
				);
		}


		public ICommand OpenPrivacyPolicyCommand { get; }
		public ICommand ShowSuccessPageCommand { get; }


		/// <summary>
		/// The "close" event is sent only when the base class handled the press, and that flag is
		/// returned unchanged.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			var isHandled = base.OnBackButtonPressed();
			if (isHandled)
			{
				ClickstreamProvider.Instance.Send(
					new Dorvira.Clickstream.Generated.Events.LorvitraEcoDorviraIdV0("close"));
			}
			return isHandled;
		}

		Task OpenPrivacyPolicyAsync()
		{
			// Without a policy link there is nothing to open, so an already completed task is
			// returned.
			if (_settingsService.PrivacyPolicy == null)
				return Task.FromResult(false);

			return HProvider.Shared.BrowserOpenAsync(
				_settingsService.PrivacyPolicy);
		}

		async Task ShowSuccessPage()
		{
			// Spaces are stripped before parsing, so "12 345" becomes 12345; text that still isn't
			// a long does nothing and shows no message.
			if (long.TryParse(
				/* input may has spaces */
				(DorviraId.Value?.Replace(" ", "") ?? string.Empty),
				out long dorviraId))
			{
				// Only a true result moves on; on false the page stays open with the entered
				// value.
				bool success = await _ecoOfferManager.SetDorviraId(dorviraId);
				if (success)
				{
					ClickstreamProvider.Instance.Send(
						new Dorvira.Clickstream.Generated.Events.LorvitraEcoDorviraIdV0("continue"));


					// Awaited before the close, so the success page is already on the navigation
					// stack when this page is removed.
					await NavigationManager.ShowSuccessAttachDorviraIdPageAsync();

					//Закрытие текущей страницы
					CloseCommand.InvokeCommand();
				}
			}
		}
	}
	#endregion
}
