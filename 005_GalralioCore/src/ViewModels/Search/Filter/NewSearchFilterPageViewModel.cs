/*
 * Backs the search filter page, which creates a new saved search or edits an existing one, then
 * applies or saves it. LoadFilterAsync picks the starting filter model, and each filter update
 * goes through CurrentFilterUpdatedSubject to GetCountAds, which refreshes the ad count shown on
 * the apply button. ApplyAsync and SaveAsync both build the model and call the base save. On
 * success they set Result, complete CloseCompletionSource and clear
 * _needCheckIsFilterChangedBeforeExit before closing, so that CloseAsync skips its unsaved-changes
 * prompt.
 */
using System;
using System.Reactive;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using Galralio.Core.Analytics;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Helpers;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Filters;
using Galralio.Core.Managers.Mobile;
using Galralio.Core.Models;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Base;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Core.ViewModels.Tariffs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Serilog;

namespace Galralio.Core.ViewModels.Search.Filter
{
	public class NewSearchFilterPageViewModel : BaseFilterPageViewModel,
		IBasePageViewModel<SearchFilterPageNavigationParameter, SearchFilterPageNavigationResult>
	{
		/// <summary>
		/// Id 0 marks a filter that has no server record yet; saves with this id are treated as a
		/// new search.
		/// </summary>
		private const int NewFilterId = 0;

		/// <summary>
		/// Last ad count received, or null when the request returned nothing. The notification
		/// handler and ApplyAsync read it to react to an empty result.
		/// </summary>
		private int? _countAds;

		/// <summary>
		/// True means CloseAsync asks before discarding changes. A successful save or apply clears
		/// it just before closing, and CloseAsync sets it back to true.
		/// </summary>
		private bool _needCheckIsFilterChangedBeforeExit;

		/// <summary>
		/// Owned by GetCountAds, which cancels and replaces it on each request so that only the
		/// newest count request stays live.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;

        public NewSearchFilterPageViewModel()
        {
            _needCheckIsFilterChangedBeforeExit = true;
            _cancellationTokenSource = new CancellationTokenSource();
            ApplyFilterText = "Показать";
            CountCarAdsText = string.Empty;
            IsCountCarAdsLoading = true;

            // Both commands pass 500 to DebounceReactiveCommand, so rapid repeated taps do not
            // start overlapping clear or apply runs.
            ClearFilterCommand =
                DebounceReactiveCommand.Create<Task>(ClearAsync, null, null, 500, null, null);
            ApplyFilterCommand =
                DebounceReactiveCommand.CreateFromTask(ApplyAsync, null, null, 500, null, null);

            // Mirrors the apply command's execution state into IsApplying so the view can show
            // progress.
            ApplyFilterCommand.IsExecuting
                .Subscribe(isExecuting => IsApplying = isExecuting)
                .DisposeWith(SubscriptionDisposables);

            CurrentFilterUpdatedSubject = new Subject<Unit>();

            // Each filter update is passed through ThrottleMs(300) before a count request. The
            // lambda reads filterModel when it runs, so it counts the current model rather than
            // the one present at construction.
            CurrentFilterUpdatedSubject
                .AsObservable()
                .ThrottleMs(300)
                .InvokeCommand(this.CreateCommandFromTask(() => GetCountAds(filterModel)))
                .DisposeWith(SubscriptionDisposables);

            // Only matters when the last count was exactly 0: the secondary text then switches
            // between a subscribe prompt and the nothing-found message as a notification channel
            // is added or removed.
            NotificationChanelAdded += isAdded =>
            {
                if (_countAds == 0)
                    CountCarAdsText = isAdded ? "Подписаться на поиск" : "Ничего не нашлось";
            };

            // Tooltips show only when onboarding is available and the busy view is off,
            // re-evaluated 300 ms after either value changes.
            this
                .WhenAnyValue(o => o.TooltipsAvailable, o => o.UseBusyView)
                .DelayMs(300)
                .Subscribe(o => ShowTooltips = o.Item1 && !o.Item2)
                .DisposeWith(SubscriptionDisposables);
        }

		protected override void Dispose(bool isDisposing)
		{
			// Cancels any count request still in flight before the base class disposes the
			// subscriptions.
			if (_cancellationTokenSource is { IsCancellationRequested: false })
			{
				_cancellationTokenSource.Cancel();
				_cancellationTokenSource.Dispose();
			}

			base.Dispose(isDisposing);
		}

		public IReactiveCommand ClearFilterCommand { get; }

		public ReactiveCommand<Unit, Unit> ApplyFilterCommand { get; }

		public bool IsCreationMode { get; private set; }

		public string Title => IsCreationMode ? "Новый поиск" : "Фильтры";

		[Reactive] public bool IsApplying { get; set; }

		[Reactive] public string ApplyFilterText { get; private set; }

		[Reactive] public string CountCarAdsText { get; private set; }

		[Reactive] public bool IsCountCarAdsLoading { get; set; }

		[Reactive] public bool TooltipsAvailable { get; set; }

		[Reactive] public bool ShowTooltips { get; private set; }

		public bool CanApplyTrialTariff { get; private set; }

		/// <summary>
		/// Falls back to 10 brands when no user info or brand count is available.
		/// </summary>
		public string DescriptionSelectedOrExcludedBrands
			=> $"В платном тарифе есть возможность выбирать или исключать до {SettingsService.UserInfo?.PaidTariffBrandsCount ?? 10} марок";

		public SearchFilterPageNavigationResult Result { get; private set; }

		public TaskCompletionSource<INavigationResult> CloseCompletionSource { get; set; }

		public void Prepare(SearchFilterPageNavigationParameter parameter)
		{
			IsCreationMode = parameter.IsCreationMode;
		}

		/// <summary>
		/// Passes the tooltips to the navigation manager tagged "filters" and returns its boolean
		/// result.
		/// </summary>
		public Task<bool> ShowTooltipsAsync(TooltipViewModel[] tooltips)
		{
			var parameter = new TooltipNavigationParameter(
				tooltips,
				true,
				false,
				false,
				"filters"
			);

			return NavigationManager.ShowTooltipsAsync(parameter);
		}

		public void SetTooltipsCompleted()
		{
			BaseCompositionRoot.Container.Resolve<IMobileManager>().CompleteTooltipOnboarding(TooltipOnboardings.Filters).FireAndForget();
		}

		public Task<bool> ShowFreeBusinessTariffAsync()
		{
			return NavigationManager.NavigateAsync<FreeBusinessTariffPageViewModel>(NavigationType.Push);
		}

		protected override async Task<FilterModelDto> LoadFilterAsync()
		{
			// The tariff lookup runs only for users who still have the filters onboarding, because
			// CanApplyTrialTariff is only needed for the tooltips.
			var hasTooltips =
				SettingsService.UserInfo.HasOnboarding(TooltipOnboardings.Filters);

			if (hasTooltips)
			{
				var tariffsResponse = await AccountManager.GetNewTariffsAsync(false).ConfigureAwait(true);
				// True only when the server allows a demo period and the user is not already on a
				// trial tariff. A null response gives false.
				CanApplyTrialTariff = tariffsResponse?.CanApplyDemoPeriod == true && !ConstUtils.IsTrialTariff(SettingsService);
			}

			TooltipsAvailable = hasTooltips;

			// Creation mode starts from an empty model with the new-filter id and fetches no count
			// here.
			if (IsCreationMode)
			{
				return new FilterModelDto { Id = NewFilterId };
			}

			if (IsDemo)
			{
				// Demo mode always shows this fixed, preset filter instead of the user's saved
				// filters.
				var demoFilter = new FilterModelDto
				{
					MarkIdList = new[]
					{
						20
					},
					ModelIdList = new[]
					{
						3
					},
					DorviraRegionIdList = new[]
					{
						107_620
					},
					YearMin = 2017,
					YearMax = 2017,
					GenerationIdList = new[]
					{
						3807
					},
					BodyTypeList = new[]
					{
						2
					},
					TransmissionList = new[]
					{
						4
					}
				};

				return demoFilter;
			}

			var filters = await FiltersManager.GetFiltersAsync();
			try
			{
				// Prefers the first enabled, non-current filter that the tariff allows, and falls
				// back to the current one. If no filter matches either rule, First throws; the
				// catch logs it and returns null.
				var availableFilter = filters.FirstOrDefault(item => item is { IsCurrent: false, IsEnabled: true, IsDisabledForCurrentTariff: false })
									  ?? filters.First(item => item.IsCurrent);

				// Starts the count fetch without awaiting it, so the page can show the filter
				// before the count arrives.
				GetCountAds(availableFilter).FireAndForget();

				return availableFilter;
			}
			catch (Exception exception)
			{
				logger.Error(exception, nameof(LoadFilterAsync));
				return null;
			}
		}

		/// <summary>
		/// Sends the analytics events, then validates the filter and checks the saved-search limit.
		/// Next it asks the user for a name, saves, enables the filter when editing, and closes
		/// with a positive result. Any failed check or a cancelled name dialog returns with the
		/// page still open.
		/// </summary>
		protected override async Task SaveAsync()
		{
			if (IsCreationMode)
			{
				ClickstreamProvider.Instance.Send(new LorvitraMySearchSaveV1("create"));
			}

			ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersSaveV0());

			if (filterModel == null)
			{
				return;
			}

			if (!CheckIsValidFilters())
			{
				return;
			}

			// CheckCanSaveNewFilterAsync shows its own dialogs or navigation on every false path,
			// so this only stops the save.
			if (await CheckCanSaveNewFilterAsync() == false)
			{
				return;
			}

			BuildFilterModel();
			// The name is generated from a JSON clone with name, id and current flag reset, so it
			// describes the filter as a new search without changing filterModel.
			var filterModelDto = filterModel.CloneByJson();
			filterModelDto.FilterName = null;
			filterModelDto.Id = NewFilterId;
			filterModelDto.IsCurrent = false;
			var generatedName = await FiltersManager.GenerateFilterNameAsync(filterModelDto);

			// Editing the current filter or creating a new one offers the generated name. Editing
			// a saved search offers its existing name. The flag passed to the dialog is the
			// inverse of this value.
			var canSaveLikeNewSearch = filterModel.IsCurrent || IsCreationMode;
			var navigationParameter = new EditSearchNameNavigationParameter(
				data: canSaveLikeNewSearch ? generatedName : filterModel.FilterName,
				canSaveLikeNewSearch: !canSaveLikeNewSearch,
				generatedSearchName: generatedName
			);

			var editSearchNameResult = await (await NavigationManager.Overlay
					.Show<EditSearchNamePageViewModel, EditSearchNameNavigationParameter,
						EditSearchNameNavigationResult>(navigationParameter, OverlayLayer.Page))
				.GetResult();

			if (editSearchNameResult is null)
			{
				return;
			}

			ClickstreamProvider.Instance.Send(
				new LorvitraSearchFiltersSaveNameV1(
					fromPage: IsCreationMode ? "new_search" : "filters"
				)
			);

			filterModel.FilterName = editSearchNameResult.Model;

			// Reduces to SaveIntoNewSearch || canSaveLikeNewSearch. In either case the id is reset
			// to 0, so the base save creates a new search instead of overwriting one.
			if (editSearchNameResult.SaveIntoNewSearch || canSaveLikeNewSearch && !editSearchNameResult.SaveIntoNewSearch)
			{
				filterModel.Id = NewFilterId;
				filterModel.IsCurrent = false;
			}

			await base.SaveAsync().ConfigureAwait(true);

			if (saveFilterResponse?.Success ?? false)
			{
				// The saved model takes the server-assigned id so that the enable call below uses
				// the real record.
				filterModel.Id = saveFilterResponse.Id!.Value;
				DialogsService.Toast("Поиск сохранен");
			}
			else
			{
				DialogsService.Toast("Не удалось сохранить поиск");
				return;
			}

			// Only an existing search being edited is enabled after saving; a newly created one is
			// not.
			if (IsCreationMode == false)
			{
				await FiltersManager.SetEnabledFiltersAsync(new[] { filterModel.Id }).ConfigureAwait(true);
			}

			SetResult(true);

			// Cleared after the result is set so that the close below does not ask about unsaved
			// changes.
			_needCheckIsFilterChangedBeforeExit = false;

			CloseCommand.ExecuteAsync(null).FireAndForget();
		}

		protected override async Task CloseAsync()
		{
			// The confirm dialog appears only when the filter has changed and no save or apply has
			// just completed. Answering no cancels the close.
			if (FilterAreChanged && _needCheckIsFilterChangedBeforeExit)
			{
				var answer = await DialogsService
					.NewConfirmAsync("a901b2cf-65be-4dab-a37f-856e091d0285",
						title: $"Вы уверены, что хотите выйти без сохранения?",
						primaryText: "Да",
						secondaryText: "Нет").ConfigureAwait(true);

				if (!answer)
					return;
			}

			_needCheckIsFilterChangedBeforeExit = true;
			await base.CloseAsync();
		}

		/// <summary>
		/// Demo users skip the confirmation and trigger the demo access event instead. Everyone
		/// else must confirm before every sub-filter is cleared and the filter dictionary is
		/// refreshed.
		/// </summary>
		private async Task ClearAsync()
		{
			var filterClearEvent = new LorvitraSearchFiltersClearV0();
			ClickstreamProvider.Instance.Send(filterClearEvent);

			if (IsDemo)
			{
				await SendDemoAccessEvent();
			}
			else
			{
				var answer = await DialogsService.NewConfirmAsync("filter_clear",
					$"Вы уверены, что хотите очистить все фильтры?",
					null,
					"Очистить",
					null,
					"Отмена").ConfigureAwait(true);

				if (!answer)
					return;
			}

			var filterList = new ICommand[]
			{
				Region.ClearCommand,
				Sources.ClearCommand,
				DorviraBeforePublication.ClearCommand,
				VehicleType.ClearCommand,
				CountryManufacture.ClearCommand,
				Brand.ClearCommand,
				Models.ClearCommand,
				Generations.ClearCommand,
				Years.ClearCommand,
				Price.ClearCommand,
				PriceDeviation.ClearCommand,
				Mileage.ClearCommand,
				TransmissionType.ClearCommand,
				EngineType.ClearCommand,
				EngineVolume.ClearCommand,
				PowerEngine.ClearCommand,
				BodyType.ClearCommand,
				BodyColor.ClearCommand,
				WheelDrive.ClearCommand,
				HandDrive.ClearCommand,
				CarState.ClearCommand,
				SelectedOwnersCount.ClearCommand,
				RestrictionsOnRegistrationActions.ClearCommand,
				SellerTypeList.ClearCommand,
				Tags.ClearCommand,
				DaysOnSale.ClearCommand,
				AdsTypeComponent.ClearCommand,
				OnlyAutoteka.ClearCommand,
			};

			// isClearMode is set only while the clear commands run and is reset right after them.
			// The null-conditional Execute skips any component whose command is null.
			isClearMode = true;

			filterList.InvokeForEach(item => item?.Execute(null));
			isClearMode = false;
			AutotekaUtils.ClearFilter(filterModel, this);

			DialogsService.Toast("Параметры сброшены");

			await UpdateFilterDictionaryCommand.Execute();
		}

		/// <summary>
		/// Returns true only when the user is authorized, purchases are enabled and fewer filters
		/// are saved than MaxFilterCount allows. At the limit, free tariffs get an offer to open
		/// the tariffs page, business-group tariffs get the upsell popup, and other tariffs get an
		/// offer to open My Searches. Each of these paths returns false.
		/// </summary>
		private async Task<bool> CheckCanSaveNewFilterAsync()
		{
			var authInfo = (await AccountManager.CheckAuthAsync(CancellationToken).ConfigureAwait(true)).Item2;
			if (authInfo == null || !authInfo.IsPurchaseEnable())
			{
				return false;
			}

			// A null filter list counts as zero saved filters.
			var filtersCount = (await FiltersManager.GetFiltersAsync().ConfigureAwait(true) ?? Array.Empty<FilterModelDto>()).GetFiltersForUser().Count();
			if (filtersCount < authInfo.MaxFilterCount)
			{
				return true;
			}

			if (IsFreeTariff)
			{
				var text = $"В бесплатном тарифе можно сохранить только {authInfo.MaxFilterCount.ToDeclensionWithValue(DeclensionsEnum.Search)}";

				if (await DialogsService
						.NewConfirmAsync("max_searches_free", text, "Подключите платный тариф и сохраняйте до 20 поисков", "Выбрать тариф")
						.ConfigureAwait(true))
				{
					await NavigationManager.ShowTariffsPageAsync(NavigationType.Push);
				}

				return false;
			}

			var tariff = (TariffTypeEnum?)authInfo.TariffId;
			if (tariff.Value.GetTariffGroup() == TariffGroupTypeEnum.Business)
			{
				await AutotekaUtils.OpenUpSalePopup(NavigationManager, tariffManager, TariffGroupEnum.Comfort, "20\u00A0сохранённых поисков в\u00A0тарифе «Комфорт»", "Не\u00A0придётся настраивать фильтры вручную каждый\u00A0раз");
				return false;
			}

			if (!await DialogsService.NewConfirmAsync("search_limit20",
					"Вы уже сохранили максимальное число поисков",
					"Удалите поиски, которые уже неактуальны для вас", "Перейти в Мои поиски").ConfigureAwait(true))
			{
				return false;
			}

			await NavigationManager.ShowSearchSelectFilterPageAsync();
			return false;
		}

		/// <summary>
		/// Applies the page's filter to the user's current filter rather than to a saved search.
		/// The busy state is reset in the finally block, whichever way the method exits.
		/// </summary>
		private async Task ApplyAsync()
		{
			try
			{
				ClickstreamProvider.Instance.Send(new LorvitraSearchFiltersApplyV0());

				// An invalid price range stops the apply before the busy state is set.
				if (Price.GetIsValid() == false)
				{
					return;
				}

				MainContentState.IsBusy = true;

				// A model that is not the current filter takes the id, current flag and name of
				// the default current filter, so the save writes over that filter. If the default
				// cannot be loaded, a connection error is shown instead.
				if (filterModel.IsCurrent == false)
				{
					var defaultFilter = await FiltersManager.GetDefaultCurrentFilterAsync().ConfigureAwait(true);
					if (defaultFilter is null)
					{
						await DialogsService
							.AlertAsync(
								"Произошла ошибка",
								"Проверьте соединение с интернетом. Интернет отсутствует либо соединение слишком медленное",
								"Ок")
							.ConfigureAwait(true);
						return;
					}

					filterModel.Id = defaultFilter.Id;
					filterModel.IsCurrent = defaultFilter.IsCurrent;
					filterModel.FilterName = defaultFilter.FilterName;
				}

				BuildFilterModel();
				await base.SaveAsync().ConfigureAwait(true);

				// A null or failed save response or a failed enable leaves the page open without a result.
				if (!(saveFilterResponse?.Success ?? false))
				{
					return;
				}

				if (!await FiltersManager.SetEnabledFiltersAsync(new[] { saveFilterResponse.Id!.Value })
						.ConfigureAwait(true))
				{
					return;
				}

				if (defaultFilterModel != null)
				{
					// When the last count was 0 and the notification channels differ between
					// defaultFilterModel and filterModel in a way IsNotificationChanelAdded
					// reports as added, the user is told they will be notified when ads appear.
					if (_countAds == 0
						&& IsNotificationChanelAdded(
							(defaultFilterModel.ForTelegram, defaultFilterModel.ForEmail, defaultFilterModel.ForPush),
							(filterModel.ForTelegram, filterModel.ForEmail, filterModel.ForPush)))
					{
						DialogsService.Toast("Пришлем уведомление, если появятся объявления");
					}
				}
				
				SetResult(true);
				_needCheckIsFilterChangedBeforeExit = false;
				((ICommand)CloseCommand)?.Execute(null);
			}
			finally
			{
				MainContentState.IsBusy = false;
			}
		}

		private void SetResult(bool result)
		{
			Result = new SearchFilterPageNavigationResult(result);
			// TrySetResult makes a second completion a no-op rather than throwing.
			CloseCompletionSource?.TrySetResult(Result);
		}

		/// <summary>
		/// A null filter is ignored. Otherwise the button text is reset and the loading flag
		/// raised, and the previous request's token is cancelled before a new one is issued. The
		/// finally block clears the loading flag even if the request throws.
		/// </summary>
		private async Task GetCountAds(FilterModelDto filter)
		{
			if (filter == null)
			{
				return;
			}

			try
			{
				ApplyFilterText = "Показать";
				IsCountCarAdsLoading = true;

				if (_cancellationTokenSource is { IsCancellationRequested: false })
				{
					_cancellationTokenSource.Cancel();
					_cancellationTokenSource.Dispose();
				}

				_cancellationTokenSource = new CancellationTokenSource();
				var filterDetailsModelDto = await FiltersManager.GetFilterDetailsAsync(filter, _cancellationTokenSource.Token);
				SetCountOfCarAds(filterDetailsModelDto?.ActualCount);
			}
			finally
			{
				IsCountCarAdsLoading = false;
			}
		}

		/// <summary>
		/// Null sets the button to show ads with no count. Negative clears both texts. Zero puts
		/// the nothing-found text on the button. Positive counts leave the button text as set in
		/// GetCountAds and only format the count line.
		/// </summary>
		private void SetCountOfCarAds(int? countAds)
		{
			_countAds = countAds;

			if (countAds.HasValue)
			{
				switch (countAds.Value)
				{
					case < 0:
						ApplyFilterText =
							CountCarAdsText = string.Empty;
						break;

					case 0:
						ApplyFilterText = "Ничего не нашлось";
						CountCarAdsText = string.Empty;
						break;

					case <= 99_999:
						// Up to 99,999 the exact count is shown with a declined noun, e.g. 5 gives
						// the count followed by the matching declension of the ads noun.
						CountCarAdsText = $"{countAds.Value} {countAds.Value.ToDeclension(DeclensionsEnum.Adverts)}";
						break;

					case <= 999_999:
						// Integer division truncates: 150,999 becomes 150 thousand.
						CountCarAdsText = $"{countAds.Value / 1000} тыс. объявлений";
						break;

					default:
						// Again truncated, e.g. 2,500,000 becomes 2 million.
						CountCarAdsText = $"{countAds.Value / 1000000} млн объявлений";
						break;
				}
			}
			else
			{
				ApplyFilterText = "Показать объявления";
				CountCarAdsText = string.Empty;
			}
		}
	}
}
