/*
 * Popup for editing a garage car's purchase details: date, purchase price, estimated sale price
 * and seller name. The view model passes itself to ConstUtils, which fills the fields from the
 * passed details when data arrives and reads them back into the saved result. The purchase date
 * can be picked or cleared, and a subscription disposed with the view model keeps its formatted
 * string in step.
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
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Platform;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using static Galralio.Core.Common.Json;

namespace Galralio.Core.ViewModels.Garage.Popups
{
    public class MyCarPurchaseDetailsViewModel : BaseOverlayVm<MyCarPurchaseDetailsPageNavigationParameter,
        MyCarPurchaseDetailsViewModelResult>, IPurchaseDetailsView
    {
        private readonly ITimeService _timeService;
        private readonly IPlatformDateTimeHelper _dateTimeHelper;
        private MyCarPurchaseDetailsPageNavigationParameter _parameter;

        public MyCarPurchaseDetailsViewModel(ITimeService timeService, IPlatformDateTimeHelper dateTimeHelper)
        {
            _dateTimeHelper = dateTimeHelper;
            _timeService = timeService;
            SelectPurchaseDateCommand = this.CreateCommandFromTask(SelectPurchaseDateAsync);
            // Clearing sets the date to null, which the subscription below turns into the
            // displayed string.
            ClearPurchaseDateCommand = this.CreateCommandFromAction(() => PurchaseDate = null);
            SaveCommand = this.CreateCommandFromTask(SaveAsync);
            PurchaseDateString = string.Empty;
            PurchasePriceEntity = new TextInputEntity(new IntValidator());
            EstimatedSalePriceEntity = new TextInputEntity(new IntValidator());
            this.WhenAnyValue(o => o.PurchaseDate)
                .Select(o => o.FormatDate())
                .Subscribe(o => PurchaseDateString = o)
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand SaveCommand { get; }

        public ICommand ClearPurchaseDateCommand { get; }

        public ICommand SelectPurchaseDateCommand { get; }

        public TextInputEntity PurchasePriceEntity { get; }

        [Reactive]
        public DateTimeOffset? PurchaseDate { get; set; }

        public TextInputEntity EstimatedSalePriceEntity { get; }

        public string SellerName { get; set; }

        public TextInputEntity SellerPhoneEntity { get; }

        [Reactive]
        public string PurchaseDateString { get; private set; }

        public override void UpdateData(MyCarPurchaseDetailsPageNavigationParameter parameter)
        {
            _parameter = parameter;
            // A null parameter is still stored and the fields keep their current values; a later
            // save then sends a null car id with the analytics event.
            if (parameter == null)
            {
                return;
            }

            // The date defaults to the current time before FillPurchaseDetails is given the passed
            // details.
            PurchaseDate = _timeService.Now;
            ConstUtils.FillPurchaseDetails(this, _timeService, parameter.PurchaseDetails);
        }

        private async Task SelectPurchaseDateAsync()
        {
            var now = _timeService.Now;
            var today = now.DateTime;
            var minDate = today.AddYears(-5);
            // Unlike the sale popup, null is passed as the last argument here, with today and five
            // years back as the others.
            var date = await NavigationManager.ShowSelectDatePopupPageAsync(_dateTimeHelper, today, minDate, null);

            // A null date from the picker leaves PurchaseDate unchanged; clearing goes through
            // ClearPurchaseDateCommand instead.
            if (date == null)
            {
                return;
            }

            PurchaseDate = date;
        }

        private async Task SaveAsync()
        {
            // ConstUtils reads the current field values back into a purchase-details object, which
            // becomes both the result and the analytics payload.
            var result = ConstUtils.GetPurchaseDetails(this);

            var r = new MyCarPurchaseDetailsViewModelResult
            {
                PurchaseDetails = result
            };
            // The result is set before the event and the hide, and HideAsync is awaited so the
            // command finishes only after the popup is hidden.
            SetResult(r);
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddBuyoutInfoV1(
                JsonSerializer.Serialize(result, JsonSettings), _parameter?.GarageCarId
            ));

            await HideAsync();
        }
    }
}
