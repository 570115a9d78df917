/*
 * Searches regions and cities as the user types and returns the item the user picks as the page's
 * navigation result. Changes to SearchText are throttled, and each new text cancels the previous
 * load through the shared cancellation source. Each load fetches regions and cities together and
 * builds up to 20 item view models, regions before cities, then replaces Items. Prepare supplies
 * the disabled region ids and the already chosen ids used to mark each item. Selecting an item's
 * SelectCommand sets the result and closes the page.
 */
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Gateway;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.Common;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Search.Filter
{
	public class SearchRegionPageViewModel : BasePageViewModel<SearchRegionPageViewModelNavigationParameter, SearchRegionPageViewModelNavigationResult>
	{
		/// <summary>
		/// Throttle window in milliseconds: typing "Mos" and then "Mosc" within 512 ms starts one
		/// search, for "Mosc".
		/// </summary>
		private const int SearchDelay = 512;
		private readonly ICommonGateway _commonGateway;
		/// <summary>
		/// Replaced on every search, so only the latest load holds a live token and older loads
		/// stop before they write Items.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;
		/// <summary>
		/// Region ids whose items are shown disabled; when null, no item is disabled.
		/// </summary>
		private HashSet<int> _excludedRegions;
		private int[] _selectedCities;

		public SearchRegionPageViewModel(ICommonGateway commonGateway)
		{
			_commonGateway = commonGateway;
			Items = new MvxThreadSafeObservableCollection<SearchRegionItemViewModel>();
			this
				.WhenAnyValue(vm => vm.SearchText)
				.ThrottleMs(SearchDelay)
				.ObserveOn(RxApp.MainThreadScheduler)
				.SubscribeOn(RxApp.TaskpoolScheduler)
				.Subscribe(SearchExecute)
				.DisposeWith(SubscriptionDisposables);
			// MergeMany listens to the SelectCommand of each item currently in Items, so items
			// dropped by ReplaceWith can no longer trigger a selection.
			Items.ToObservableChangeSet()
				.MergeMany(a => a.SelectCommand)
				.Where(a => a?.IsSelected == true)
				.InvokeCommand(this.CreateCommandFromAction<SearchRegionItemViewModel>(SelectItemAsync))
				.DisposeWith(SubscriptionDisposables);
		}

		[Reactive]
		public string SearchText { get; set; }

		public MvxThreadSafeObservableCollection<SearchRegionItemViewModel> Items { get; }

		public override void Prepare(SearchRegionPageViewModelNavigationParameter parameter)
		{
			_excludedRegions = parameter.ExcludedRegions;
			// Null becomes an empty array so the Contains checks in LoadItemsAsync work.
			_selectedCities = parameter.SelectedCities ?? Array.Empty<int>();
		}

		private void SearchExecute(string searchText)
		{
			// Cancelling comes before the blank check, so clearing the text also stops a load that
			// is still running.
			_cancellationTokenSource?.Cancel();
			_cancellationTokenSource?.Dispose();
			_cancellationTokenSource = new CancellationTokenSource();
			if (string.IsNullOrWhiteSpace(searchText))
			{
				Items.Clear();
				return;
			}

			LoadItemsAsync(searchText, _cancellationTokenSource.Token).FireAndForget(false);
		}

		private async Task LoadItemsAsync(string searchText, CancellationToken cancellationToken)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(searchText))
				{
					return;
				}

				var regionsTask = _commonGateway.GetRegionsAsync(region => region.SortIndex, cancellationToken: cancellationToken);
				// Passes no region filter, the trimmed text and a limit of 100 cities.
				var citiesTask = _commonGateway.GetRegionCitiesAsync(Array.Empty<int>(), searchText.Trim(), 100, true, cancellationToken);
				await Task.WhenAll(regionsTask, citiesTask);
				// Null gateway results become empty arrays so the LINQ below never sees null.
				var regionsResult = regionsTask.Result ?? Array.Empty<RegionItem>();
				var citiesResult = citiesTask.Result ?? Array.Empty<CityItem>();
				cancellationToken.ThrowIfCancellationRequested();
				if (regionsResult.IsNullOrEmpty() && citiesResult.IsNotNullOrEmpty()) return;
				// Each city's AdditionalText is the name of its region from the fetched region
				// list, or empty if that region is not found.
				var citiesItems = citiesResult.Select(item => new SearchRegionItemViewModel(item, searchText)
				{
					IsSelected = _selectedCities.Contains(item.DorviraId),
					CanDeselect = false,
					IsDisabled = _excludedRegions?.Contains(item.DorviraRegionId) ?? false,
					AdditionalText = regionsResult.FirstOrDefault(region => region.DorviraId == item.DorviraRegionId)?.Name ?? string.Empty
				});
				// Regions are matched locally by a case-insensitive substring test on the
				// untrimmed text, and each shows its city count in declined form.
				var regionItems = regionsResult.Where(region => region.Name?.Contains(searchText, StringComparison.InvariantCultureIgnoreCase) ?? false)
					.Select(item => new SearchRegionItemViewModel(item, searchText)
					{
						IsSelected = _selectedCities.Contains(item.DorviraId),
						CanDeselect = false,
						IsDisabled = _excludedRegions?.Contains(item.DorviraId) ?? false,
						AdditionalText = item.CitiesCount.ToDeclensionWithValue(DeclensionsEnum.Cities)
					});
				// Regions come first and the total is capped at 20; for example, 5 matching
				// regions and 100 cities give 5 regions and 15 cities.
				var sourceArray = regionItems.Concat(citiesItems).Take(20).VerifyToArray();
				// Checked again so that a search replaced during list building does not overwrite
				// newer results.
				cancellationToken.ThrowIfCancellationRequested();
				Items.ReplaceWith(sourceArray);
			}
			catch (OperationCanceledException)
			{
				//ignored
			}
			catch (Exception ex)
			{
				// Other failures are logged and leave Items as they were.
				logger.Error(ex);
			}
		}

		private void SelectItemAsync(SearchRegionItemViewModel selectableCityItemVm)
		{
			// Ignores items that are not selected and items whose region is excluded.
			if (!selectableCityItemVm.IsSelected || selectableCityItemVm.IsDisabled)
			{
				return;
			}

			// The result is set on the thread pool, and the close command is invoked without
			// waiting for it.
			Task.Run(() => SetResult(new SearchRegionPageViewModelNavigationResult(selectableCityItemVm.Item))).FireAndForget(false);
			CloseCommand.InvokeCommand();
		}
	}
}
