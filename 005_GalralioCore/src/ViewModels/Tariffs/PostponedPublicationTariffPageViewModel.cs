/*
 * Lists one- and three-month tariffs and returns the one the user picks as the navigation result.
 * The list loads from the account manager on first appearance. Changes to SelectedTariff are
 * paired with the previous value so that the old item is unselected and the new one selected. A
 * tariff passed through Prepare starts as the selection, and loaded items with the same id start
 * selected.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Models.RestResponses.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Tariffs.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Tariffs
{
	public class PostponedPublicationTariffPageViewModel : BasePageViewModel<SelectTariffPageViewModelNavigationParameter, SelectTariffPageViewModelNavigationResult>
	{
		private readonly IAccountManager _accountManager;
		private SelectTariffPageViewModelNavigationParameter _parameter;
		private NewTariffsResponse _tariffsData;

		public PostponedPublicationTariffPageViewModel(IAccountManager accountManager)
		{
			IsLoading = true;
			Items = new MvxThreadSafeObservableCollection<DelayedItemViewModel>();

			_accountManager = accountManager;

			// Data loads only on the first appearance, so Items is filled once.
			IsFirstAppearingObservable
				.ToSignal()
				.InvokeCommand(this.CreateCommandFromTask(InitializeDataAsync))
				.DisposeWith(SubscriptionDisposables);

			// Buffer(2, 1) yields overlapping pairs. After the values null, A and B, the pairs are
			// (null, A) and (A, B): A is selected, then cleared when B arrives. The 100 ms
			// throttle passes only the last pair of a burst, and the flags change on the main
			// thread.
			this.WhenAnyValue(p => p.SelectedTariff)
				.Buffer(2, 1)
				.Select(b => (previous: b[0], current: b[1]))
				.Throttle(TimeSpan.FromMilliseconds(100))
				.ObserveOn(RxApp.MainThreadScheduler)
				.Subscribe(item =>
				{
					if (item.previous != null)
					{
						item.previous.IsSelected = false;
					}

					if (item.current != null)
					{
						item.current.IsSelected = true;
					}
				})
				.DisposeWith(SubscriptionDisposables);
		}

		#region Properties

		[Reactive]
		public DelayedItemViewModel SelectedTariff { get; private set; }

		[Reactive]
		public bool IsLoading { get; private set; }

		public MvxThreadSafeObservableCollection<DelayedItemViewModel> Items { get; }

		#endregion Properties

		#region BasePageViewModel implementation

		public override void Prepare(SelectTariffPageViewModelNavigationParameter parameter)
		{
			_parameter = parameter;

			if (_parameter.SelectedTariff != null)
			{
				// The tariff starts unselected. The pairing pipeline then sees the pair (null,
				// this item) and sets its IsSelected.
				SelectedTariff = new DelayedItemViewModel(_parameter.SelectedTariff,  SelectItemAsync, false);
			}
		}

		#endregion BasePageViewModel implementation

		#region SelectableListBaseView

		/// <summary>
		/// Each item gets this method as its callback. The chosen tariff becomes the page result
		/// before CloseCommand closes the page.
		/// </summary>
		private async Task SelectItemAsync(SelectableItemVm<NewTariffModel> item)
		{
			var result = new SelectTariffPageViewModelNavigationResult(item.Item);
			SetResult(result);
			await CloseCommand.ExecuteAsync(null);
		}

		#endregion SelectableListBaseView

		#region Service methods

		private async Task InitializeDataAsync()
		{
			try
			{
				IsLoading = true;
				_tariffsData = await _accountManager.GetNewTariffsAsync(false);

				// A null response leaves Items empty, and the finally block still clears
				// IsLoading.
				if (_tariffsData == null)
					return;

				foreach (var tariffsGroup in _tariffsData.TariffGroups)
				{
					if(tariffsGroup.Tariffs != null)
						foreach (var value in tariffsGroup.Tariffs)
						{
							// Only the listed types enter the list. Any other tariff type is
							// skipped.
							switch (value.Type)
							{
								case TariffTypeEnum.StartOneMonth:
								case TariffTypeEnum.StartThreeMonth:
								case TariffTypeEnum.ComfortOneMonth:
								case TariffTypeEnum.ComfortThreeMonth:
								case TariffTypeEnum.BusinessOneMonth:
								case TariffTypeEnum.BusinessThreeMonth:
								case TariffTypeEnum.ProOneMonth:
								case TariffTypeEnum.ProThreeMonth:
								case TariffTypeEnum.StartNewOneMonth:
								case TariffTypeEnum.StartNewThreeMonth:
									// An item starts selected when its id equals that of the
									// tariff given in Prepare. With no such tariff, no item does.
									Items?.Add(new DelayedItemViewModel(
										value,
										SelectItemAsync,
										value.Id == SelectedTariff?.Item.Id));
									break;
							}
						}
				}

				if (Items != null)
				{
					// The SelectCommand outputs of all items, including ones added later, merge
					// into one stream that is throttled to 50 ms and stripped of nulls.
					// SelectedTariff is assigned only when the value differs, so an unchanged
					// value does not fire the pairing pipeline.
					Items
						.AsObservableChangeSet(false)
						.MergeMany(a => a.SelectCommand)
						.Throttle(TimeSpan.FromMilliseconds(50))
						.ObserveOn(RxApp.MainThreadScheduler)
						.Where(a => a != null)
						.Subscribe(selected =>
						{
							if (!object.Equals(SelectedTariff, selected))
							{
								SelectedTariff = (DelayedItemViewModel)selected;
							}
						})
						.DisposeWith(SubscriptionDisposables);
				}
			}
			finally
			{
				IsLoading = false;
			}
        }

        #endregion Service methods
    }
}
