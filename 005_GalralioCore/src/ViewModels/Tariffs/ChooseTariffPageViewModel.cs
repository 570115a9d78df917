/*
 * Drives a tariff choice screen. On first appearance it fetches the tariff list and the user's
 * profile, builds a two-option period toggle, and fills Items with payment items whose tariff type
 * matches the chosen period. Tapping an item's select command makes it the only selected one and
 * stores it in SelectedTariff, and a throttled watcher on SelectedTariff then refreshes the price
 * and button texts. Changing the period rebuilds Items and reselects the item from the previously
 * chosen tariff group. PayCommand looks up the selected tariff in the cached response and passes
 * it to the purchase actions.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.Models.Dto.Subscription;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.ViewModels.Auction.Items;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Subscriptions.Items;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Tariffs
{
	public class ChooseTariffPageViewModel : BasePageViewModel
	{
		public ChooseTariffPageViewModel(
			IAccountManager accountManager,
			BuyTariffsActions buyTariffsActions, 
			INetworkService networkService, 
			IDialogsService dialogsService)
		{
			Items = new MvxThreadSafeObservableCollection<PaymentItemViewModel>();

			IsLoading = true;

			_accountManager = accountManager;
			_buyTariffsActions = buyTariffsActions;
			_networkService = networkService;
			_dialogsService = dialogsService;
			
			PayCommand = this.CreateCommandFromTask(PayCommandAsync);
			
			// Loads data once, on the first appearance of the page, rather than in the
			// constructor.
			IsFirstAppearingObservable
				.ToSignal()
				.InvokeCommand(this.CreateCommandFromTask(InitializeDataAsync))
				.DisposeWith(SubscriptionDisposables);
			
			// Keeps a single selection: whichever item fires its select command becomes the only
			// one with IsSelected set, and every other item is cleared by the Equals comparison.
			Items
				.ToObservableChangeSet()
				.MergeMany(a => a.SelectCommand)
				.Subscribe(a => Items.InvokeForEach(b => b.IsSelected = Equals(a, b)))
				.DisposeWith(SubscriptionDisposables);

			// Buffer(2, 1) emits overlapping pairs of previous and current values, and
			// WhenAnyValue emits the initial null, so the first real selection yields (null,
			// item). Throttle waits for 100 ms of quiet, so rapid reselection during a reload
			// updates the texts only once, and the handler runs on the UI thread.
			this
				.WhenAnyValue(p => p.SelectedTariff)
				.Buffer(2, 1)
				.Select(b => (b[0], b[1]))
				.Throttle(TimeSpan.FromMilliseconds(100))
				.ObserveOn(RxApp.MainThreadScheduler)
				.Subscribe(item =>
				{
					if (item.Item2 != null)
					{
						item.Item2.IsSelected = true;
						SetItems();
					}
				})
				.DisposeWith(SubscriptionDisposables);
				
			// Items is still empty here, so the main content starts out busy.
			MainContentState.IsBusy = Items?.Any() != true;
		}

		public MvxThreadSafeObservableCollection<PaymentItemViewModel> Items { get; }
		
		[Reactive]
		public PaymentItemViewModel SelectedTariff { get; private set; }
		
		public ICommand PayCommand { get; }
		
		[Reactive] 
		public string TariffTitle { get; set; }
		
		[Reactive] 
		public string TariffPrice { get; set; }
		
		[Reactive] 
		public string ButtonText { get; set; }

		[Reactive] 
		public ToggleControlViewModel Reports { get; set; }
		
		[Reactive]
		public bool IsLoading { get; private set; }

		private async Task InitializeDataAsync()
		{
			try
			{
				IsLoading = true;

				_tariffsData = await _accountManager.GetNewTariffsAsync(false);
				
				_userProfile = await _accountManager.GetMyProfileAsync();

				TariffTitle = "Тариф Galralio";
				
				// SelectedTariff is still null at this point, so the price and button texts
				// reflect no selection.
				SetItems();

				// Chip order matters: LoadItems treats SelectedIndex 0 as the one-month tariff
				// types and 1 as the three-month types.
				var items = new[]
				{
					new AdditionalInfoSelectableItemViewModel(new ChipsInfoDto
					{
						DisplayName = "30 дней"
					}),
					new AdditionalInfoSelectableItemViewModel(new ChipsInfoDto
					{
						DisplayName = "90 дней",
						Description = $"выгода до {_tariffsData?.ThreeMonthsMaxPercentDiscount}%"
					})
				};
				
				var firstItem = items[0];

				Reports = new ToggleControlViewModel<AdditionalInfoSelectableItemViewModel>("Срок действия тарифа",
					items,
					firstItem);
				
				ChangeData();

				// Skip(1) drops the value that WhenAnyValue emits on subscription, because
				// ChangeData has just run for it. Only later period changes rebuild the list.
				Reports
					.WhenAnyValue(o => o.SelectedItem)
					.Skip(1)
					.Subscribe(_ => ChangeData())
					.DisposeWith(SubscriptionDisposables);
			}
			finally
			{
				// Runs even if either request throws, so the loading flag does not stay set.
				IsLoading = false;
			}
		}

		private void LoadItems()
		{
			if (_tariffsData == null)
			{
				return;
			}
			
			// Items is rebuilt from scratch on each period change, so the items for the other
			// period are dropped.
			Items.Clear();
			
			foreach (var group in _tariffsData.TariffGroups)
			{
				// Groups without a tariff list are skipped. A tariff whose type is not one of the
				// six listed below is never shown.
				if (group.Tariffs == null)
				{
					continue;
				}
				
				foreach (var item in group.Tariffs)
				{
					if (Reports?.SelectedIndex is 0 && item.Type 
					    is TariffTypeEnum.StartOneMonth
					    or TariffTypeEnum.ComfortOneMonth
					    or TariffTypeEnum.BusinessOneMonth)
					{
						var groupType = item.Type.GetTariffGroup();

						var paymentItemViewModel = new PaymentItemViewModel(new SubscriptionDto
						{
							Name = item.Name,
							Description = SetDescription(groupType)
						},
							item.Price, group: groupType, itemId: item.Id);
						
						Items?.Add(paymentItemViewModel);
					}
					else if (Reports?.SelectedIndex is 1 && item.Type 
					    is TariffTypeEnum.StartThreeMonth
					    or TariffTypeEnum.ComfortThreeMonth
					    or TariffTypeEnum.BusinessThreeMonth)
					{
						var groupType = item.Type.GetTariffGroup();

						var paymentItemViewModel = new PaymentItemViewModel(new SubscriptionDto
						{
							Name = item.Name,
							Description = SetDescription(groupType)
						},
							item.Price, group: groupType, itemId: item.Id); 
						
						Items?.Add(paymentItemViewModel);
					}
				}
			}

			if (Items == null)
			{
				return;
			}
			
			if (!Items.IsNullOrEmpty())
			{
				foreach (var item in Items)
				{
					// запрещаем возможность убрать выбор
					item.CanDeselect = false;
				}
			}

			// After a period switch, this picks the new item from the same group as before, so
			// Comfort one-month becomes Comfort three-month. It yields null if that group has no
			// item for the new period. Without a prior selection, nothing is preselected.
			if (SelectedTariff != null)
			{
				SelectedTariff = Items.Where(a => a.Group == _selectedGroup).Select(a => a).FirstOrDefault();
			}
				
			// Records the chosen item and its group. _selectedGroup drives the reselection above
			// and the lookup in PayCommandAsync. Null signals are filtered out, and a repeat of
			// the current item is ignored.
			Items.AsObservableChangeSet()
				.MergeMany(a => a.SelectCommand)
				.Throttle(TimeSpan.FromMilliseconds(50))
				.ObserveOn(RxApp.MainThreadScheduler)
				.Where(a => a != null)
				.Subscribe(selected =>
				{
					if (!Equals(SelectedTariff, selected))
					{
						SelectedTariff = (PaymentItemViewModel)selected;
						_selectedGroup = SelectedTariff.Group;
					}
				})
				.DisposeWith(SubscriptionDisposables);
		}

		private string SetDescription(TariffGroupTypeEnum group)
		{
			// Any group other than StartOld and Comfort gets the default text.
			return group switch
			{
				TariffGroupTypeEnum.StartOld => $"7 сохранённых поисков",
				TariffGroupTypeEnum.Comfort => $"20 сохранённых поисков и\u00A0отчёты Автотеки",
				_ => $"20 сохранённых поисков, больше отчётов Автотеки и\u00A0предпроверенная лента"
			};
		}

		private async Task PayCommandAsync()
		{
			var networkAccess = await _networkService.CheckAvailableNetworkAccess();

			if (!networkAccess)
			{
				// Closes any open toast first, so the network error is not queued behind it.
				await _dialogsService.CloseCurrentToastAsync();
				
				_dialogsService.Toast("Проблемы с сетью", backgroundColor: CoreColors.TextDanger);
				
				return;
			}

			// Both the group and the item id must match. If no tariff is selected or the data did
			// not load, model is null and nothing happens.
			var model = _tariffsData?.TariffGroups.FirstOrDefault(a => a.Group == _selectedGroup)?.Tariffs?
				.FirstOrDefault(item => item.Id == SelectedTariff?.ItemId);

			if (model != null)
			{
				await _buyTariffsActions.BuyAsync(
					new PurchaseTariffNavigationParameter(null, new NewTariffItemViewModel(model)));
			}
		}

		#region Privates

		private void SetItems()
		{
			// Called whenever a non-null selection settles, and once during initialization.
			TariffPrice = SelectedTariff?.PriceStr;
			var price = SelectedTariff?.Price;
			ButtonText = $"Оплатить {price.ToPrice()}";
		}

		private void ChangeData()
		{
			// Without the toggle, neither period condition in LoadItems matches, so reloading
			// would only empty Items.
			if (Reports == null)
			{
				return;
			}

			LoadItems();
		}

		#endregion

		private readonly IAccountManager _accountManager;
		
		private readonly BuyTariffsActions _buyTariffsActions;
		
		private readonly INetworkService _networkService;
	
		private readonly IDialogsService _dialogsService;
		
		/// <summary>
		/// Cached response reused by each rebuild and by the purchase lookup. It stays null until
		/// InitializeDataAsync finishes its first request.
		/// </summary>
		private NewTariffsResponse _tariffsData;
		
		/// <summary>
		/// Persists across rebuilds of Items, unlike the item instances themselves.
		/// </summary>
		private TariffGroupTypeEnum? _selectedGroup;
		
		private MyProfileDto _userProfile;
	}
}
