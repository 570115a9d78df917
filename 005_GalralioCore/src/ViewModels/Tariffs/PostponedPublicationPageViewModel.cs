/*
 * Backs a page that offers postponed publication. Both Prepare overloads fill its display
 * properties through SetValues, and BuyCommand runs ContinueTariffAsync. That method matches
 * postponed-region entries from the services manager against regions from the common gateway and
 * copies each entry's price onto its matching region. It then sends purchase clickstream events
 * and navigates to the choose page with the matched regions.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Managers.Services;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.Services.Gateway;
using Galralio.Core.Services.Settings;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Tariffs
{
	public partial class PostponedPublicationPageViewModel : BasePageViewModel<PostponedPublicationNavigationParameter>
	{
		private const string PrePublishDelayText = "DorviraPrePublishDelayText";
		private readonly ICommonGateway _commonGateway;
		private readonly IMobileManager _mobileManager;
		private readonly IServicesManager _servicesManager;
		private readonly ISettingsService _settingsService;

		public PostponedPublicationPageViewModel(ISettingsService settingsService,
			IServicesManager servicesManager,
			ICommonGateway commonGateway,
			IMobileManager mobileManager)
		{
			_settingsService = settingsService;
			_servicesManager = servicesManager;
			_commonGateway = commonGateway;
			_mobileManager = mobileManager;

			// FillDataCommand gives the URI navigation path the same SetValues loading that the
			// typed Prepare overload calls directly.
			BuyCommand = this.CreateCommandFromTask(ContinueTariffAsync);
			FillDataCommand = this.CreateCommandFromTask(SetValues);

			// The popup-show event is sent from the constructor, so each new instance reports it
			// once, whichever Prepare overload runs later.
			ClickstreamProvider.Instance.Send(
			   new LorvitraPopupInfoShowV1("new_dorvira_premod"));
		}

		#region Commands

		public ICommand BuyCommand { get; }
		public ICommand FillDataCommand { get; }

		#endregion Commands

		#region Properties

		[Reactive]
		public bool IsPurchasesEnable { get; set; }

		[Reactive]
		public bool HasPrePublishChangeDateWarning { get; private set; }

		[Reactive]
		public string PrePublishChangeDateWarning { get; private set; }

		[Reactive]
		public string AccessBeforePublication { get; private set; }

		[Reactive]
		public string HowServiceWorksDescription { get; private set; }

		#endregion Properties

		#region BasePageViewModel implementation

		/// <summary>
		/// Neither overload reads its parameter. This one runs SetValues through FillDataCommand,
		/// and the typed one below starts it without awaiting.
		/// </summary>
		public override void Prepare(UriNavigationParameter param)
		{
			FillDataCommand.InvokeCommand();
		}

		public override void Prepare(PostponedPublicationNavigationParameter parameter)
		{
			SetValues().FireAndForget();
		}

		#endregion BasePageViewModel implementation

		#region Service methods

		private async Task ContinueTariffAsync()
		{
			// Without user info the command ends here, with no request, no event and no
			// navigation.
			if (_settingsService.UserInfo == null)
				return;

			var postponedRegionsId = await _servicesManager.GetRegionsIdsAsync(2);
			var storedRegions = (await _commonGateway.GetRegionsAsync()).VerifyToArray();

			// Each postponed entry picks the stored regions with the same id and writes its price
			// onto them. An id with no stored region adds nothing. If postponedRegionsId is null,
			// the whole chain short-circuits to null, and the check below returns before
			// navigating.
			var regionItems = postponedRegionsId?.SelectMany(a => storedRegions.Where(b => b.Id == a.RegionId)
				.Select(c =>
				{
					c.Price = a.Price;
					return c;
				})).VerifyToArray();
			if (regionItems == null)
			{
				return;
			}

			var parameter = new PostponedPublicationChoosePageNavigationParameter(regionItems);

			//кликстрим
			ClickstreamProvider.Instance.Send(
				new LorvitraTariffsBuyV1("2weeks", "delay"));
			ClickstreamProvider.Instance.Send(
				new LorvitraTariffsBuyV1(null, "delay"));
			await NavigationManager.NavigateAsync<PostponedPublicationChoosePageViewModel,
				PostponedPublicationChoosePageNavigationParameter>(parameter);
		}

		#endregion Service methods
	}
}
