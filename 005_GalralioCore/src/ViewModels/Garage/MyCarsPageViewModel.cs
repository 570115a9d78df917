/*
 * Drives a garage page listing the user's cars on sale and sold, with financial figures, month
 * labels and optional goals. The constructor sets defaults and commands, then reloads everything
 * through UpdateAllAsync on first appearing, or on later appearing while
 * SettingsService.UpdateGarageAfterAdding is set. Cars are fetched in pages of 10 and cached per
 * tab in _carsOnSale and _carsSold; Items shows the cache of the selected tab, and AddRangeCars
 * and ClearCars keep the two in step. Car items call back into CarSold and CarOpen, which adjust
 * the counters locally instead of refetching the totals. Goals load only when the "my_auto_goals"
 * toggle is on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Globalization;
using System.Reactive.Linq;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using DynamicData;
using Galralio.Core.Analytics;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.InAppCommunications;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Models.RestResponses.Garage.Goals;
using Galralio.Core.Models.RestResponses.InAppCommunication;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Resources;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Garage.Items;
using Galralio.Core.ViewModels.Story;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Garage
{
    public class MyCarsPageViewModel : BaseAnalyticsPageViewModel, IBasePageViewModel<NavigationParameter<GarageCarGetSummaryDtoGarageCarQueryResultDto>>
    {
        private readonly IGarageManager _garageManager;
        private readonly IDialogsService _dialogsService;
        private readonly INetworkService _networkService;
        private readonly IInAppCommunicationsManager _inAppCommunicationsManager;
        private readonly IPlatformDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Story id from the last goals response; HowDoesThisWork does nothing until it has a
        /// value.
        /// </summary>
        private int? _storyGoalId;
        /// <summary>
        /// While false, LoadItemsAsync shows the summary passed to Prepare instead of fetching
        /// on-sale cars; the last UpdateAllAsync delegate sets it back to true.
        /// </summary>
        private bool _onSale;
        /// <summary>
        /// Set after the add-car flow reports success, so the next tab switch clears and refetches
        /// instead of reusing the cached lists.
        /// </summary>
        private bool _addMyCar;
        /// <summary>
        /// Per-tab caches; their counts are the skip offsets for the next page request.
        /// </summary>
        private List<GarageCarItem> _carsOnSale;
        private List<GarageCarItem> _carsSold;
        private GarageCarGetSummaryDtoGarageCarQueryResultDto _parameter;

        public MyCarsPageViewModel(
            IGarageManager garageManager,
            ITimeService timeService,
            IDialogsService dialogsService,
            INetworkService networkService,
            IInAppCommunicationsManager inAppCommunicationsManager,
            IPlatformDateTimeHelper dateTimeHelper)
            : base(garageManager, timeService)
        {
            _onSale = true;
            IsOnSellSelected = true;
            EmptyCarsSoldTitle = "Пока аналитики нет";
            EmptyCarsSoldText = "Добавьте первый автомобиль, чтобы мы показали вашу прибыль, расходы и деньги в обороте";

            _garageManager = garageManager;
            _dialogsService = dialogsService;
            _networkService = networkService;
            _inAppCommunicationsManager = inAppCommunicationsManager;
            _dateTimeHelper = dateTimeHelper;

            EndedOn = defaultEndedOn;
            StartedOn = defaultStartedOn;
            AnalyticsCurrentMonth = string.Format("Аналитика за {0}", CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(EndedOn.Month));
            // Previous month is derived from EndedOn: if EndedOn falls in January, AddMonths(-1)
            // gives December, so index is 11; the bounds check guards the lookup into the
            // month-name array.
            var date = EndedOn.AddMonths(-1);
            var index = date.Month - 1;
            if (index >= 0 && index < ResourceStrings.MonthsInInstrumentalCase.MonthNames.Length)
                AnalyticsPreviousMonth = string.Format("Сравниваем с {0}", ResourceStrings.MonthsInInstrumentalCase.MonthNames[index]);

            IsMyAutoGoalsAB = SettingsService.UserInfo.FeatureToggle("my_auto_goals", false);
            IsMyAutoOnboardingScreenAB = SettingsService.UserInfo.FeatureToggle("my_auto_onboarding_screen_ab", false);

            _carsOnSale = new List<GarageCarItem>();
            _carsSold = new List<GarageCarItem>();
            Items = new ObservableCollection<GarageCarItem>();

            AddMyCarCommand = this.CreateCommandFromTask<string>(AddMyCarAsync, null, false);
            SelectCarsCommand = this.CreateCommandFromTask(SelectCars, null, true);
            ShowFrozenFundsTipCommand = this.CreateCommandFromTask(ShowFrozenFundsTipAsync, null, false);
            ShowSearchCommand = this.CreateCommandFromTask(ShowSearchAsync, null, true);
            ShowAnalyticsCommand = this.CreateCommandFromTask(ShowAnalyticsAsync, null, true);
            ShowMyGoalsCommand = this.CreateCommandFromTask(ShowMyGoalsAsync, null, false);
            HowDoesThisWorkCommand = this.CreateCommandFromTask(HowDoesThisWork, null, false);
            AddGoalCommand = this.CreateCommandFromTask(AddGoalButtonAsync, null, false);
            AddNewGoalCommand = this.CreateCommandFromTask(AddGoalPlusAsync, null, false);
            InfoOnboardingCommand = this.CreateCommandFromTask(ShowInfoOnboarding, null, false);
            LoadMoreCommand = this.CreateCommandFromTask(LoadMoreItems, null, true);

            // Reloads on first appearing, and on later appearings only while
            // UpdateGarageAfterAdding is true, which the add-car and story flows may leave set;
            // the 50 ms delay comes before the reload.
            IsFirstAppearingObservable
                .Where(a => a)
                .Merge(IsAppearingObservable.Where(a => a && SettingsService.UpdateGarageAfterAdding))
                .DelayMs(50)
                .SubscribeOn(RxApp.MainThreadScheduler)
                .ToSignal()
                .SubscribeAsync(async _ =>
                {
                    await UpdateAllAsync();
                })
                .DisposeWith(SubscriptionDisposables);
        }

        #region ICommand

        public ICommand ShowFrozenFundsTipCommand { get; }

        public ICommand SelectCarsCommand { get; }

        public ICommand AddMyCarCommand { get; }

        public ICommand ShowSearchCommand { get; }

        public ICommand ShowAnalyticsCommand { get; }

        public ICommand ShowMyGoalsCommand { get; }

        public ICommand HowDoesThisWorkCommand { get; }

        public ICommand AddGoalCommand { get; }

        public ICommand AddNewGoalCommand { get; }

        public ICommand InfoOnboardingCommand { get; }

        public ICommand LoadMoreCommand { get; }

        #endregion

        #region IReactiveObject

        [Reactive]
        public bool IsOnSellSelected { get; private set; }

        [Reactive]
        public int MyCarsOnSellCount { get; private set; }

        [Reactive]
        public int MyCarsSoldCount { get; private set; }

        [Reactive]
        public ObservableCollection<GarageCarItem> Items { get; private set; }

        [Reactive]
        public string EmptyCarsSoldTitle { get; private set; }

        [Reactive]
        public string EmptyCarsSoldText { get; private set; }

        [Reactive]
        public bool IsAllCarsAreSold { get; private set; }

        [Reactive]
        public bool IsEmpty { get; private set; }

        [Reactive]
        public string AnalyticsCurrentMonth { get; private set; }

        [Reactive]
        public string AnalyticsPreviousMonth { get; private set; }

        [Reactive]
        public bool IsMyAutoGoalsAB { get; set; }

        [Reactive]
        public bool IsMyAutoOnboardingScreenAB { get; set; }

        [Reactive]
        public GoalItem[] ActiveGoals { get; private set; }

        [Reactive]
        public bool IsEmptyGoals { get; private set; }

        [Reactive]
        public bool IsShowAddGoal { get; private set; }

        [Reactive]
        public bool IsChangeHeightGoals { get; private set; }

        [Reactive]
        public bool CarAddedAtLeastOnce { get; private set; }

        #endregion

        /// <summary>
        /// URI navigation carries no summary, so _onSale stays true and the on-sale list is fetched
        /// from the server.
        /// </summary>
        public override void Prepare(UriNavigationParameter param)
        {
            Prepare();
        }

        public void Prepare(NavigationParameter<GarageCarGetSummaryDtoGarageCarQueryResultDto> parameter)
        {
            // Sold cars are prefetched into _carsSold without awaiting, so the sold tab can be
            // shown from cache before the user switches to it.
            LoadCarsSold().FireAndForget();

            // With no summary the page behaves as after URI navigation; with one, the next
            // LoadItemsAsync shows its items instead of fetching.
            if (parameter.Data == null)
                return;

            _parameter = parameter.Data;
            _onSale = false;
        }

        protected override async Task UpdateAllAsync()
        {
            // Passes three delegates to the base overload: the loads to run together, a step that
            // clears the update flag and, when _onSale is true, empties Items and the selected
            // cache, and a step that restores _onSale and applies the financial figures.
            await UpdateAllAsync(
                    () => new[]
                    {
                        UpdateFinancialInformationAsync(),
                        LoadGoalsAsync(),
                        LoadItemsAsync()
                    },
                    () =>
                    {
                        SettingsService.UpdateGarageAfterAdding = false;
                        if (_onSale)
                            ClearCars();
                    },
                    () =>
                    {
                        _onSale = true;
                        SetFinancialInformation();
                    });
        }

        private async Task SelectCars()
        {
            // Flips the tab first, because the rest of the method and the paging offsets read
            // IsOnSellSelected.
            IsOnSellSelected = !IsOnSellSelected;
            
            var type = IsOnSellSelected ? "on_sale" : "sold";
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoSaleTypeV1(type));
            
            // After a car was added the caches are stale, so the newly selected tab is cleared and
            // its first page is fetched.
            if (_addMyCar)
            {
                _addMyCar = false;
                ClearCars();
                await LoadItemsAsync();
                return;
            }

            var list = IsOnSellSelected
                ? _carsOnSale
                : _carsSold;

            // Otherwise Items is rewritten in place from the selected cache rather than cleared,
            // replacing elements by index so existing positions are reused.
            if (Items.IsNullOrEmpty())
            {
                Items.AddRange(list);
                return;
            }

            var index = 0;
            var countAdd = Items.Count;
            var count = list.Count;

            // Worked case: 3 shown, 5 cached gives indexes 0 to 2 replaced and the last 2 appended
            // at index 3. With 3 shown and 2 cached, indexes 0 and 1 are replaced and the loop
            // ends at index 2.
            foreach (var car in list)
            {
                if (index < countAdd)
                {
                    Items[index] = car;
                }
                else
                {
                    Items.AddRange(list.Skip(index));
                    break;
                }

                index++;
            }

            // Drops the surplus tail when the new list is no longer: in the 3 shown, 2 cached case
            // one item from index 2 is removed; with equal counts nothing is removed.
            if (countAdd >= count)
                Items.RemoveMany(Items.Skip(index));
        }

        private async Task AddMyCarAsync(string type)
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarV1("my_auto", type));
            var result = await NavigationManager.ShowAddMyCarSelectionPageAsync(CarAddedAtLeastOnce);
            // Any result other than true clears the update flag so returning to this page does not
            // trigger a reload.
            if (result.HasValue && result.Value)
                _addMyCar = result.Value;
            else
                SettingsService.UpdateGarageAfterAdding = false;
        }

        private async Task LoadItemsAsync()
        {
            // Summary path: its items are built as not sold, appended to the on-sale cache and
            // then shown, and FillData takes the counters and messages from the same summary.
            if (!_onSale)
            {
                var cars = _parameter?.Items?.Select(o => CreateCar(o, false)).ToArray();

                if (cars.IsNotNullOrEmpty())
                    _carsOnSale.AddRange(cars);

                FillData(_parameter);

                if (_carsOnSale.IsNotNullOrEmpty())
                    Items.AddRange(_carsOnSale);

                return;
            }

            // Fetches the next page of 10 for the selected tab, skipping what that tab already
            // caches; a null response resets the counters to zero through FillData and adds
            // nothing.
            var offset = IsOnSellSelected
                ? _carsOnSale.Count
                : _carsSold.Count;

            var result = await _garageManager.GetAllAsync(!IsOnSellSelected, take: 10, skip: offset);
            
            FillData(result);

            GarageCarItem[] array = result?.Items?.Select(o => CreateCar(o, !IsOnSellSelected)).ToArray() ?? Array.Empty<GarageCarItem>();
            
            AddRangeCars(array);
        }

        private async Task LoadMoreItems()
        {
            // No request once the cache holds the server total, e.g. 23 on sale with 23 cached;
            // with 20 cached the next call skips 20 and receives the last 3.
            if (IsOnSellSelected && _carsOnSale.Count == MyCarsOnSellCount ||
                !IsOnSellSelected && _carsSold.Count == MyCarsSoldCount)
            {
                return;
            }

            var offset = IsOnSellSelected
                ? _carsOnSale.Count
                : _carsSold.Count;

            var result = await _garageManager.GetAllAsync(
                    !IsOnSellSelected,
                    take: 10,
                    skip: offset);

            if (result != null)
                FillData(result);

            // A null result or empty page stops here; a non-null result has already reset the
            // counters and messages through FillData.
            if (result?.Items.IsNullOrEmpty() != false)
                return;

            var items = result.Items
                .Select(o => CreateCar(o, !IsOnSellSelected))
                .ToArray();

            AddRangeCars(items);
        }

        /// <summary>
        /// Fills only the sold cache, never Items; callers clear _carsSold first, so skip is 0 and
        /// this fetches the first page again.
        /// </summary>
        private async Task LoadCarsSold()
        {
            var result = await _garageManager.GetAllAsync(true, take: 10, skip: _carsSold.Count);

            _carsSold.AddRange(result?.Items?.Select(o => CreateCar(o, true)).ToArray() ?? Array.Empty<GarageCarItem>());
        }

        /// <summary>
        /// The item gets CarSold and CarOpen as callbacks, so actions taken on a car return to this
        /// view model.
        /// </summary>
        private GarageCarItem CreateCar(GarageCarItemDto dto, bool isSold)
        {
            return new GarageCarItem(dto, isSold, CarSold, CarOpen);
        }

        private async Task CarSold(GarageCarItem car)
        {
            var carId = car.Dto.Id;

            ClickstreamProvider.Instance.Send(new LorvitraMyAutoCarSoldV0(carId));
            
            var result = await NavigationManager.ShowCarSoldPageAsync(carId);

            // Stops when the sale data could not be saved, leaving lists and counters untouched.
            if (!await ConstUtils.UpdateSellDataAsync(result?.SaleData, carId, _garageManager, _dialogsService))
                return;

            // The sold cache is refetched from the start so it includes the newly sold car.
            _carsSold.Clear();

            LoadCarsSold().FireAndForget();

            // Counters move locally: 3 on sale and 1 sold become 2 and 2; IsAllCarsAreSold becomes
            // true only when the on-sale count reaches 0. Financial data and goals are then
            // refreshed without awaiting.
            MyCarsSoldCount++;
            MyCarsOnSellCount--;
            IsAllCarsAreSold = MyCarsOnSellCount == 0 && MyCarsSoldCount != 0;
            _carsOnSale.Remove(car);
            Items.Remove(car);
            UpdateFinancialInformationAsync().FireAndForget();
            LoadGoalsAsync().FireAndForget();
        }

        private async Task CarOpen(GarageCarItem car)
        {
            // A null result means the car page returned nothing to apply.
            var result = await NavigationManager.ShowMyCarPageAsync(car.Dto.Id, isEmptyGoal: IsEmptyGoals);

            if (result == null)
                return;

            // A deleted car is removed from Items and from the cache and counter of the selected
            // tab, since the car is assumed to belong to the tab it was opened from.
            if (result.IsDelete)
            {
                Items.Remove(car);

                if (IsOnSellSelected)
                {
                    _carsOnSale.Remove(car);
                    MyCarsOnSellCount--;
                }
                else
                {
                    _carsSold.Remove(car);
                    MyCarsSoldCount--;
                }

                IsAllCarsAreSold = MyCarsOnSellCount == 0 && MyCarsSoldCount != 0;
                // Clears the update flag so the deletion, already applied locally, does not
                // trigger a full reload on the next appearing.
                SettingsService.UpdateGarageAfterAdding = false;
            }

            // A car sold from the car page only refreshes the sold cache here.
            if (result.IsCarSold && IsOnSellSelected)
            {
                _carsSold.Clear();
                LoadCarsSold().FireAndForget();
            }
        }

        private Task ShowFrozenFundsTipAsync()
        {
            return _dialogsService.ToastAsync("Учитываются цены выкупа авто в продаже и расходы на них");
        }

        private Task ShowSearchAsync()
        {
            return NavigationManager.NavigateToTabbedPageAsync(ConstantsBuild.DefaultTabbedPageTab);
        }

        /// <summary>
        /// Takes counters and messages from a server summary; null data sets both counts to 0, the
        /// messages to null and IsEmpty to true, while CarAddedAtLeastOnce defaults to true when
        /// the value is absent.
        /// </summary>
        private void FillData(GarageCarGetSummaryDtoGarageCarQueryResultDto data)
        {
            MyCarsOnSellCount = data?.TotalOnSale ?? 0;
            MyCarsSoldCount = data?.TotalSold ?? 0;
            EmptyCarsSoldTitle = data?.MessageTitle;
            EmptyCarsSoldText = data?.MessageBody;
            IsAllCarsAreSold = MyCarsOnSellCount == 0 && MyCarsSoldCount != 0;
            IsEmpty = MyCarsOnSellCount == 0 && MyCarsSoldCount == 0;
            CarAddedAtLeastOnce = (data?.CarAddedAtLeastOnce).GetValueOrDefault(true);
        }

        private async Task ShowAnalyticsAsync()
        {
            await NavigationManager.ShowMyCarsAnalyticsPageAsync();
        }

        /// <summary>
        /// Appends to Items and to the cache of the selected tab together, so the cache count stays
        /// the paging offset.
        /// </summary>
        private void AddRangeCars(GarageCarItem[] items)
        {
            Items.AddRange(items);

            if (IsOnSellSelected)
            {
                _carsOnSale.AddRange(items);
                return;
            }

            _carsSold.AddRange(items);
        }

        /// <summary>
        /// Counterpart of AddRangeCars: clears Items and only the selected tab's cache.
        /// </summary>
        private void ClearCars()
        {
            Items.Clear();

            if (IsOnSellSelected)
            {
                _carsOnSale.Clear();
                return;
            }

            _carsSold.Clear();
        }

        private async Task ShowMyGoalsAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraGoalGotoMygoalV0("my_auto_page"));
            await NavigationManager.ShowMyGoalsPageAsync();
            // Goals are reloaded after the goals page returns, as they may have changed there.
            await LoadGoalsAsync();
        }

        private async Task AddGoalPlusAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraGoalAddNewV0("plus_button"));
            await AddGoalAsync();
        }

        private async Task AddGoalButtonAsync()
        {
            ClickstreamProvider.Instance.Send(new LorvitraGoalAddV0("my_auto_page"));
            await AddGoalAsync();
        }
        
        private async Task AddGoalAsync()
        {
            var navParamenter = new GoalsNavigationParameter();
            // The current goals are passed to the create flow unless one of them is completed with
            // its deadline not expired, in which case none are passed.
            navParamenter.Goals = ActiveGoals?.Any(goal => goal.IsCompletedGoal && !goal.IsDeadlineExpired) == true
                ? null
                : ActiveGoals;

            await NavigationManager.ShowMyGoalCreateStepOnePageAsync(navParamenter);
            await LoadGoalsAsync();
        }

        private async Task LoadGoalsAsync()
        {
            // Nothing loads while the goals toggle is off, so the goal properties keep their
            // defaults.
            if (!IsMyAutoGoalsAB)
                return;

            MainContentState.IsBusy = false;

            var result = await _garageManager.GetListGoalsAsync();
            if (result == null)
                return;

            var cntCompletedGoals = (result.Financial?.Count(o => o.Status == GarageGoalStatus.Completed) ?? 0) + (result.Sales?.Count(o => o.Status == GarageGoalStatus.Completed) ?? 0);
            var cntActiveGoals = (result.Financial?.Count(o => o.Status == GarageGoalStatus.Active) ?? 0) + (result.Sales?.Count(o => o.Status == GarageGoalStatus.Active) ?? 0);
            // True when two goals are completed, or one completed and one active: a completed
            // financial goal beside an active sales goal gives counts 1 and 1, so true.
            var onlyOneCompletedGoals = cntCompletedGoals == 2 || cntCompletedGoals == 1 && cntActiveGoals == 1;

            // Only active and completed goals from both groups are kept, financial first, each
            // built with the shared onlyOneCompletedGoals flag.
            var list = new List<GoalItem>();

            if (result.Financial.NotNullAndAny())
            {
                var goals = result.Financial
                    .Where(o => o.Status is GarageGoalStatus.Active or GarageGoalStatus.Completed)
                    .Select(o => CreateGoal(o, null, onlyOneCompletedGoals))
                    .ToArray() ?? Array.Empty<GoalItem>();

                list.AddRange(goals);
            }

            if (result.Sales.NotNullAndAny())
            {
                var goals = result.Sales
                    .Where(o => o.Status is GarageGoalStatus.Active or GarageGoalStatus.Completed)
                    .Select(o => CreateGoal(null, o, onlyOneCompletedGoals))
                    .ToArray() ?? Array.Empty<GoalItem>();

                list.AddRange(goals);
            }

            // Completed goals sort ahead of the rest.
            ActiveGoals = list
                .OrderByDescending(o => o.Status == GarageGoalStatus.Completed)
                .ThenBy(o => o.Status == GarageGoalStatus.Active)
                .VerifyToArray();

            IsEmptyGoals = ActiveGoals.Count() == 0;
            // The add-goal link shows only with exactly one goal; zero goals counts as empty and
            // two hides it.
            IsShowAddGoal = ActiveGoals.Count() < 2 && !IsEmptyGoals;
            IsChangeHeightGoals = onlyOneCompletedGoals || ActiveGoals.Any(o => o.IsDeadlineExpired);
            _storyGoalId = result.StoryId;

            // Each completed goal is archived on the server in turn and the garage banner flag is
            // set; they remain in ActiveGoals until the next load.
            foreach (var goal in ActiveGoals.Where(o => o.Status == GarageGoalStatus.Completed))
            {
                await _garageManager.ArchiveGoalAsync(goal.GoalId);
                SettingsService.ShowGarageGoalBanner = true;
            }
        }

        private GoalItem CreateGoal(
            GarageFinancialGoalInfo finGoal = null,
            GarageSalesGoalInfo saleGoal = null,
            bool onlyOneCompletedGoals = false)
        {
            // The item's callback reloads the whole goal list, so a change to one goal refreshes
            // all goal properties here.
            return new GoalItem(_garageManager, _dateTimeHelper, finGoal, saleGoal, async () =>
            {
                await LoadGoalsAsync();
            }, onlyOneCompletedGoals);
        }

        private async Task HowDoesThisWork()
        {
            // Needs a connection and a story id from a previous goals load; without either nothing
            // happens.
            if (!await _networkService.CheckConnection() || !_storyGoalId.HasValue)
                return;

            var inAppCommunications = await _inAppCommunicationsManager.GetByIdAsync(_storyGoalId.Value);

            if (inAppCommunications == null)
                return;

            ClickstreamProvider.Instance.Send(new LorvitraGoalGotoOnboardingV0("my_auto_page", "how_it_works_link"));

            // The story page result is stored in the update flag, which decides whether the
            // appearing subscription reloads the garage when this page shows again.
            SettingsService.UpdateGarageAfterAdding =
                await NavigationManager.NavigateAsync<StoryPageViewModel, NavigationParameter<InAppCommunicationSelectedModel>>(
                        new NavigationParameter<InAppCommunicationSelectedModel>(
                            new InAppCommunicationSelectedModel { Model = new[] { inAppCommunications } }));
        }

        /// <summary>
        /// Opens onboarding only when online, passing whether a car was ever added.
        /// </summary>
        private async Task ShowInfoOnboarding()
        {
            if (!await _networkService.CheckConnection())
                return;

            await NavigationManager.ShowMyCarsOnboardingPageAsync(CarAddedAtLeastOnce);
        }
    }
}
