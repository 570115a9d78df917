/*
 * Drives the garage analytics screen: the user picks a start and end date, each change is
 * formatted for display and stored in settings, and any change to either date reloads the
 * financial summary and the month-by-month profit list. The two loads run together through the
 * base UpdateAllAsync, and once they finish the results are copied into bindable properties.
 * Tapping a month item calls SelectedItem, which highlights that item, clears the highlight on the
 * one tapped before, and shows that month's totals.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.Image;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.RestResponses.Garage.ProfitsByMonths;
using Galralio.Core.Navigation;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Platform;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Garage.Items;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;

namespace Galralio.Core.ViewModels.Garage
{
    public class MyCarsAnalyticsPageViewModel : BaseAnalyticsPageViewModel
    {
        private readonly IGarageManager _garageManager;
        private readonly ITimeService _timeService;
        private readonly IPlatformDateTimeHelper _dateTimeHelper;
        private CarProfitItem _previousCarItem;
        private GarageCarGetProfitsByMonthsResponseDto _profits;

        public MyCarsAnalyticsPageViewModel(IGarageManager garageManager, ITimeService timeService,
            IPlatformDateTimeHelper dateTimeHelper)
            : base(garageManager, timeService)
        {
            _garageManager = garageManager;
            _timeService = timeService;
            _dateTimeHelper = dateTimeHelper;
            SelectStartedOnCommand = this.CreateCommandFromTask(SelectStartedOnAsync);
            SelectedEndedOnCommand = this.CreateCommandFromTask(SelectEndedOnAsync);
            // A period saved in settings takes priority over the defaults, so the last chosen
            // range is restored on the next visit.
            StartedOn = SettingsService.GaragePeriodStart ?? defaultStartedOn;
            EndedOn = SettingsService.GaragePeriodEnd ?? defaultEndedOn;
            this.WhenAnyValue(vm => vm.StartedOn)
                .Subscribe(OnStartedOnChanged)
                .DisposeWith(SubscriptionDisposables);
            this.WhenAnyValue(vm => vm.EndedOn)
                .Subscribe(OnEndedOnChanged)
                .DisposeWith(SubscriptionDisposables);
            // Watches both dates together, so a change to either one triggers a full reload on the
            // main thread.
            this.WhenAnyValue(vm => vm.StartedOn, vm => vm.EndedOn)
                .ObserveOn(RxApp.MainThreadScheduler)
                .SubscribeAsync(_ => UpdateAllAsync())
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand SelectStartedOnCommand { get; }

        public ICommand SelectedEndedOnCommand { get; }

        [Reactive]
        public string StartedOnString { get; private set; }

        [Reactive]
        public string EndedOnString { get; private set; }
        
        public int? MaxProfit { get; private set; }

        [Reactive] 
        public string TotalCosts { get; set; } = "Нет данных";
        
        [Reactive] 
        public string ProfitAmount { get; set; } = "Нет данных";
        
        [Reactive] 
        public string SoldCars { get; set; } = "Нет данных";

        public string CurrentMonth { get; set; }
        
        [Reactive] 
        public ObservableCollection<CarProfitItem> Profits { get; private set; }

        protected override async Task UpdateAllAsync()
        {
            await UpdateAllAsync(
                () => new[]
                {
                    UpdateFinancialInformationAsync(),
                    GetProfitsByMonthsAsync()
                },
                afterTasks: () =>
                {
                    SetFinancialInformation();
                    SetProfitsByMonths();
                });
        }

        private void OnStartedOnChanged(DateTime dateTime)
        {
            StartedOnString = dateTime.FormatDateTimeToDayMonthYear(true);

            // A default date is only stored once a period has already been saved, so simply
            // opening the screen writes nothing to settings.
            if (dateTime == defaultStartedOn && SettingsService.GaragePeriodStart is null)
            {
                return;
            }

            SettingsService.GaragePeriodStart = dateTime;
        }

        private void OnEndedOnChanged(DateTime dateTime)
        {
            EndedOnString = dateTime.FormatDateTimeToDayMonthYear(true);
            if (dateTime == defaultEndedOn && SettingsService.GaragePeriodEnd is null)
            {
                return;
            }

            SettingsService.GaragePeriodEnd = dateTime;
        }
        
        private async Task<DateTime?> SelectedDateAsync()
        {
            // The picker opens on today and goes back no further than five years, for example
            // 2019-03-10 through 2024-03-10.
            var now = _timeService.Now.DateTime;
            var min = now.AddYears(-5);

            return await NavigationManager.ShowSelectDatePopupPageAsync(_dateTimeHelper, now, min);
        }

        private async Task SelectStartedOnAsync()
        {
            var result = await SelectedDateAsync();

            if (!result.HasValue)
            {
                return;
            }

            var timeSelected = result.Value;
            // The start date is cut to midnight, so the whole first day falls inside the range.
            StartedOn = new DateTime(timeSelected.Year, timeSelected.Month, timeSelected.Day);

            // The event is sent after the assignment, so the subscription has already updated
            // StartedOnString to the new date.
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoTimeIntervalV0(StartedOnString, EndedOnString));
        }

        private async Task SelectEndedOnAsync()
        {
            var result = await SelectedDateAsync();
            
            if (!result.HasValue)
            {
                return;
            }

            var timeSelected = result.Value;
            // The end date is set to 23:59:59, so the whole last day falls inside the range.
            EndedOn = new DateTime(timeSelected.Year, timeSelected.Month, timeSelected.Day, 23, 59, 59);

            ClickstreamProvider.Instance.Send(new LorvitraMyAutoTimeIntervalV0(StartedOnString, EndedOnString));
        }
        
        private async Task GetProfitsByMonthsAsync()
        {
            // This request is not given the selected dates.
            var profits = await _garageManager.GetProfitsByMonthsAsync();
            _profits = profits;
        }
        
        private void SetProfitsByMonths()
        {
            // If the load returned nothing, the current list and selection stay as they are.
            if (_profits is null)
            {
                return;
            }

            // MaxProfit has to be set before the items are built, because CreateProfitCar passes
            // it to each item, using 0 when it is missing.
            MaxProfit = _profits.MaxProfit;

            var itemsArray = _profits.Profits?.Select(CreateProfitCar).ToArray() ?? Array.Empty<CarProfitItem>();

            // The whole collection is replaced, not updated in place.
            Profits = new ObservableCollection<CarProfitItem>(itemsArray);

            if (Profits is not null && Profits.Count > 0)
            {
                // The last month in the list starts out selected, which fills TotalCosts,
                // ProfitAmount and SoldCars without a tap.
                SelectedItem(Profits.Last());
            }
        }

        private CarProfitItem CreateProfitCar(GarageCarProfitByMonthDto dto)
        {
            return new CarProfitItem(dto, MaxProfit ?? 0, SelectedItem);
        }

        private Task SelectedItem(CarProfitItem item)
        {
            // Only one item stays highlighted: the item tapped before is reset to the unselected
            // colours before the new one is marked.
            if (_previousCarItem is not null)
            {
                _previousCarItem.SelectColor = CoreColors.BgControlCheckDisabled;
                _previousCarItem.SelectMonthColor = CoreColors.TextSecondary;
                _previousCarItem.SelectBorderColor = System.Drawing.Color.Transparent;
            }

            _previousCarItem = item;

            TotalCosts = item.TotalCosts;
            ProfitAmount = item.ProfitAmount;
            SoldCars = item.SoldCars;

            item.SelectColor = CoreColors.BgControlAccentPrimary;
            item.SelectMonthColor = CoreColors.TextPrimary;
            item.SelectBorderColor = CoreColors.BorderActive;
            
            // Returns a completed Task only so the method fits the item's asynchronous callback
            // signature; the work itself is synchronous.
            return Task.CompletedTask;
        }
    }
}
