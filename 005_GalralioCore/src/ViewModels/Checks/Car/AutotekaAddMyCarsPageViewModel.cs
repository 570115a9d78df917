/*
 * Page view model that lists past checks whose cars are not yet in the garage and lets the user
 * add one of them as a car. Prepare stores the navigation parameter. On first appearance,
 * LoadItems reads entry-point chips from a remote resource and loads the history filtered by the
 * parameter's check types. A click on a row runs ItemClickAsync, which needs a connection, sends
 * an analytics event, collects purchase details on another page, adds the car and closes this
 * page. Prepare has to run before the first appearance, because both later steps read _parameter.
 */
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.IoC.Base;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Common;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.RestResponses.Services;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Network;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Checks.Car.Items;
using ReactiveUI.Fody.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Text.Json;
using System.Threading.Tasks;

namespace Galralio.Core.ViewModels.Checks.Car
{
    public class AutotekaAddMyCarsPageViewModel : BasePageViewModel<AutotekaAddMyCarsNavigationParameter>
    {
        #region -- Private helpers --

        private readonly ICommonManager _commonManager;
        private readonly INetworkService _networkService;
        private readonly ICheckManager _checkManager;
        private readonly IGarageManager _garageManager;
        /// <summary>
        /// Set only by Prepare. LoadItems reads its ChecksTypes and ItemClickAsync reads its
        /// AnalyticKey.
        /// </summary>
        private AutotekaAddMyCarsNavigationParameter _parameter;

        #endregion

        #region -- Constructor --

        public AutotekaAddMyCarsPageViewModel(
            ICommonManager commonManager,
            INetworkService networkService,
            ICheckManager checkManager,
            IGarageManager garageManager)
        {
            // Starts as an empty sequence, so bindings never see null before LoadItems has
            // finished.
            History = Enumerable.Empty<CheckItemVm>();

            _commonManager = commonManager;
            _networkService = networkService;
            _checkManager = checkManager;
            _garageManager = garageManager;

            // The load is tied to the first appearance only, so returning to the page does not
            // reload the list.
            IsFirstAppearingObservable
                .SubscribeAsync(async _ => await LoadItems())
                .DisposeWith(SubscriptionDisposables);
        }

        #endregion

        #region -- Public properties --

        [Reactive]
        public IEnumerable<CheckItemVm> History { get; private set; }

        [Reactive]
        public ChipItem[] Chips { get; private set; }

        #endregion

        #region -- Overrides --

        public override void Prepare(AutotekaAddMyCarsNavigationParameter parameter)
        {
            _parameter = parameter;
        }

        private async Task LoadItems()
        {
            var myAutoEntryPoint = await _commonManager.GetResourcesAsync(["autoteka_my_auto_entry_point"]);
            // Chips change only when the resource comes back as a JsonElement. Otherwise they keep
            // their earlier value, which is null before any load.
            if (myAutoEntryPoint is JsonElement element)
            {
                var chips = JsonSerializer.Deserialize<ChipResponse>(element);
                // A missing response, entry point chip list or deserialized object all end as an
                // empty array rather than null.
                Chips = chips?.MyAutoEntryPoint.Chips?.Select(b => new ChipItem(b)).ToArray() ?? [];
            }

            // A null history is turned into an empty collection, so the filter and projection
            // below simply yield no rows.
            var myCarItem = await _checkManager.GetAllHistoryAsync(checkTypes: _parameter.ChecksTypes) ?? [];
            // Checks whose car is already in the garage are removed, leaving only cars that can
            // still be added.
            myCarItem = [.. myCarItem.Where(o => !o.IsInGarage)];

            // Each row's click is replaced with ItemClickAsync for that DTO, so tapping a row
            // starts adding the car instead of opening its report.
            History = myCarItem.Select(o => new CheckItemVm(o, _checkManager, clickAction: () => ItemClickAsync(o)));
        }

        #endregion

        #region -- Private methods --

        private async Task ItemClickAsync(CheckCommonDto item)
        {
            // Without a connection the click ends here, with no event sent and no navigation.
            if (!await _networkService.CheckConnection())
            {
                return;
            }
            var key = _parameter.AnalyticKey;
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddCarV1(key));

            // The purchase details page starts from an empty container, and the user fills it in.
            var parameters = new MyCarPurchaseDetailsPageNavigationParameter
            {
                PurchaseDetails = new PurchaseDetailsContainer()
            };
            var result = await NavigationManager.ShowMyCarPurchaseDetailsPageAsync(parameters);
            // A null result means the details page closed without giving a result, so no car is
            // added.
            if (result == null)
            {
                return;
            }
            // The dialog service is resolved from the container when the click happens. If that
            // gives null, the add is skipped.
            var dialogsService = BaseCompositionRoot.Container.Resolve<IDialogsService>();
            if (dialogsService == null)
            {
                return;
            }
            // The car is added from the report's id with the purchase details returned by the
            // page. This page closes only after that call completes.
            await ConstUtils.AddMyCarFromReportAsync(_garageManager, item.Id, NavigationManager, dialogsService, purchaseDetails: result.PurchaseDetails, settingsService: SettingsService);
            await CloseAsync();
        }

        #endregion
    }
}
