/*
 * Popup that records a car's sale: the caller passes a garage car id, the user picks a sale date
 * and enters a price, and saving hands back the sale data as the result. UpdateData has to run
 * first, since it seeds the date with the current time and stores the id sent with the analytics
 * event. The date is kept as a nullable DateTimeOffset and mirrored into a formatted string by a
 * subscription disposed with the view model.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Inputs;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using static Galralio.Core.Common.Json;

namespace Galralio.Core.ViewModels.Garage.Popups
{
    public class CarSoldPageViewModel : BaseOverlayVm<int, CarSoldPageViewModelResult>
    {
        private readonly ITimeService _timeService;
        private readonly IPlatformDateTimeHelper _dateTimeHelper;
        private int _garageCarId;

        public CarSoldPageViewModel(ITimeService timeService, IPlatformDateTimeHelper dateTimeHelper)
        {
            _dateTimeHelper = dateTimeHelper;
            _timeService = timeService;
            SelectSellDateCommand = this.CreateCommandFromTask(SelectSellDateAsync);
            SaveCommand = this.CreateCommandFromTask(SaveAsync);
            SalePriceEntity = new TextInputEntity(new IntValidator());
            // The view binds SellDateString, which this subscription refreshes on every SellDate
            // change, including the value present when it subscribes.
            this.WhenAnyValue(o => o.SellDate)
                .Select(o => o.FormatDate())
                .Subscribe(o => SellDateString = o)
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand SelectSellDateCommand { get; }

        public ICommand SaveCommand { get; }

        public TextInputEntity SalePriceEntity { get; }

        [Reactive]
        private DateTimeOffset? SellDate { get; set; }

        [Reactive]
        public string SellDateString { get; private set; }

        public override void UpdateData(int parameter)
        {
            SellDate = _timeService.Now;
            _garageCarId = parameter;
        }

        private async Task SelectSellDateAsync()
        {
            var now = _timeService.Now;
            var today = now.DateTime;
            var minDate = today.AddYears(-5);
            // Today and a date five years earlier are passed as the picker's bounds, with today
            // also given as the last argument.
            var date = await NavigationManager.ShowSelectDatePopupPageAsync(_dateTimeHelper, today, minDate, today);

            // A null result leaves the previously chosen date in place.
            if (date == null)
            {
                return;
            }

            SellDate = date;
        }

        private Task SaveAsync()
        {
            var result = new CarSoldPageViewModelResult
            {
                SaleData = new GarageCarUpdateSaleDataDto
                {
                    SaleDate = SellDate,
                    SalePrice = SalePriceEntity.Value.ToNullableIntSafe()
                }
            };
            // SetResult comes before HideAsync so the result is already set when the popup is
            // hidden.
            SetResult(result);
            // The event carries the sale data serialized with the shared JSON settings, together
            // with the garage car id stored by UpdateData.
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddSaleInfoV2(
                JsonSerializer.Serialize(result.SaleData, JsonSettings), _garageCarId
            ));
            return HideAsync();
        }
    }
}
