/*
 * Offers four ways to add a car to the garage: manual entry, purchased reports, favorites and a
 * link. Each way is a command that opens a child page and reads its result. It then asks the
 * garage manager to create the car, or for reports delegates to a helper. After a successful add
 * it sets this page's result to true, may open the new car's page, shows a toast and sends
 * clickstream events. Every flow returns early without setting a result when the child page gives
 * nothing back or creation returns null or nothing. Prepare stores a flag that is passed on to the
 * car page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common;
using Galralio.Core.Common.Inputs.Validators;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Check;
using Galralio.Core.Managers.Dictionarys;
using Galralio.Core.Managers.Favorite;
using Galralio.Core.Managers.Garage;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Parameters.Garage;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Navigation.Results.Garage;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Garage.AddMyCar;
using Galralio.Core.ViewModels.Garage.Items;
using ReactiveUI;
using Serilog;

namespace Galralio.Core.ViewModels.Garage.AddMyCar
{
    public class AddMyCarSelectionPageViewModel : BasePageViewModel<NavigationParameter<bool>, NavigationResult<bool>>
    {
        /// <summary>
        /// Page size for favorites. The first 20 are fetched here (start 0, count 20), and the same
        /// value goes to the favorites page as CountPerLoad so that its later pages use the same
        /// size.
        /// </summary>
        private const int FavoritesPerPageCount = 20;

        private readonly IFavoriteManager _favoriteManager;

        private readonly ISettingsService _settingsService;

        private readonly ICheckManager _checkManager;

        private readonly IGarageManager _garageManager;

        private readonly IDialogsService _dialogsService;

        /// <summary>
        /// Stays true unless Prepare overwrites it with the navigation parameter. It is forwarded
        /// as the last argument to ShowMyCarPageAsync and to ConstUtils.AddMyCarFromReportAsync.
        /// </summary>
        private bool _carAddedAtLeastOnce = true;

        public AddMyCarSelectionPageViewModel(
            IFavoriteManager favoriteManager,
            ISettingsService settingsService,
            ICheckManager checkManager,
            IGarageManager garageManager,
            IDialogsService dialogsService)
        {
            _favoriteManager = favoriteManager;
            _settingsService = settingsService;
            _checkManager = checkManager;
            _garageManager = garageManager;
            _dialogsService = dialogsService;

            // The list is built once in the constructor, and each item's command is bound to this
            // instance's flows.
            Items = ProduceItems();
        }

        public IEnumerable<AddMyCarSelectionItem> Items { get; }

        public override void Prepare(NavigationParameter<bool> parameter)
        {
            _carAddedAtLeastOnce = parameter.Data;
        }

        private IEnumerable<AddMyCarSelectionItem> ProduceItems()
        {
            // Four entries in a fixed order. Each OpenItemCommand wraps one Open*Async method
            // through CreateCommandFromTask, so tapping an item runs that whole flow.
            return new[]
            {
                new AddMyCarSelectionItem
                {
                    Image = "ic_24_edit_filled",
                    ImageColor = CoreColors.TextBlue,
                    Title = "Вручную",
                    Subtitle = "Нужно будет ввести данные",
                    OpenItemCommand = this.CreateCommandFromTask(OpenFromMyCarAsync)
                },

                new AddMyCarSelectionItem
                {
                    Image = "ic_24_autoteka_filled",
                    Title = "Из отчетов",
                    Subtitle = "Авто, для которых вы покупали отчёты",
                    OpenItemCommand = this.CreateCommandFromTask(OpenFromReportsAsync)
                },

                new AddMyCarSelectionItem
                {
                    Image = "ic_24_heart_filled",
                    Title = "Из избранного",
                    ImageColor = CoreColors.TextDanger,
                    Subtitle = "Авто, которые вы сохраняли",
                    OpenItemCommand = this.CreateCommandFromTask(OpenFromFavoritesAsync)
                },

                new AddMyCarSelectionItem
                {
                    Image = "ic_24_search",
                    ImageColor = CoreColors.TextViolet,
                    Title = "По ссылке",
                    Subtitle = "Из сервисов объявлений: Авито, Авто.ру, Дром и другие",
                    OpenItemCommand = this.CreateCommandFromTask(OpenFromSearchAsync)
                }
            };
        }

        /// <summary>
        /// A null from the helper is replaced by an empty array, so the favorites page always gets
        /// a non-null preloaded first page.
        /// </summary>
        private async Task<IEnumerable<CarModelDto>> PreloadFavoritesAsync(int start, int count)
        {
            return await ConstUtils.GetFavoritesForGarageAsync(_settingsService, _favoriteManager, start, count)
                   ?? Array.Empty<CarModelDto>();
        }

        /// <summary>
        /// The first page is loaded before navigating, so the favorites page can show it without
        /// fetching it again.
        /// </summary>
        private async Task OpenFromFavoritesAsync()
        {
            IEnumerable<CarModelDto> preloaded = await PreloadFavoritesAsync(0, FavoritesPerPageCount);

            var parameters = new AddMyCarFromFavoritesPageNavigationParameter
            {
                CountPerLoad = FavoritesPerPageCount,
                PreloadedCars = preloaded
            };

            AddMyCarFromFavoritesPageViewModelResult result =
                await NavigationManager.ShowAddMyCarFromFavoritesPageAsync(parameters);

            // A dismissed favorites page or an empty selection ends the flow before any garage
            // call.
            if (result == null || !result.FavoritesToAdd.Any()) return;

            GarageCarCreateFromFavoriteResponseDto[] added =
                await _garageManager.CreateFromFavoritesAsync(result.FavoritesToAdd, CancellationToken.None);

            // No created cars means no result, toast or events.
            if (added == null || added.Length == 0) return;

            if (added != null && added.Length == 1)
            {
                SetResult(new NavigationResult<bool>(true));
                // With exactly one car, its page is opened using the returned GarageCarId. The
                // purchase details chosen on the favorites page are forwarded, and false is passed
                // as the second argument, whereas the custom and link flows pass true.
                await NavigationManager.ShowMyCarPageAsync(added[0].GarageCarId, false, false,
                    result.PurchaseDetails, _carAddedAtLeastOnce);
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddToastV0("favorites", added[0].GarageCarId));
            }
            else if (added != null && added.Length > 1)
            {
                // With several cars, no car page is opened. The toast event carries a null id, and
                // UpdateGarageAfterAdding is set instead.
                ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddToastV0("favorites", null));
                SetResult(new NavigationResult<bool>(true));
                SettingsService.UpdateGarageAfterAdding = true;
            }

            // This toast and the source event run only after at least one car was added.
            await _dialogsService.ToastAsync("Сохранили в разделе «Мои авто»");
            SendAnalytics("favorites");
        }

        private async Task OpenFromReportsAsync()
        {
            // Loads report history for Constants.CheckTypes, treating null as empty. Reports
            // already in the garage are filtered out, so the page lists only reports that can
            // still be added.
            CheckCommonDto[] checksResult = await _checkManager.GetAllHistoryAsync(CancellationToken.None, Constants.CheckTypes) ?? Array.Empty<CheckCommonDto>();
            CheckCommonDto[] checks = checksResult.Where(o => !o.IsInGarage).ToArray();

            var parameters = new AddMyCarFromReportsPageNavigationParameter
            {
                Checks = checks
            };

            AddMyCarFromReportsPageViewModelResult result =
                await NavigationManager.ShowAddMyCarFromReportsPageAsync(parameters);

            // A ReportId of 0 is treated as no selection.
            if (result == null || result.ReportId == 0) return;

            // The result is set before creation is handed to ConstUtils.AddMyCarFromReportAsync,
            // which receives null as its fifth argument. The events that follow carry the report
            // id, not a garage car id.
            SetResult(new NavigationResult<bool>(true));

            await ConstUtils.AddMyCarFromReportAsync(
                _garageManager, result.ReportId, NavigationManager, _dialogsService,
                null, result.PurchaseDetails, SettingsService,
                _carAddedAtLeastOnce);
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddToastV0("checks", result.ReportId));
            SendAnalytics("checks");
        }

        private async Task OpenFromMyCarAsync()
        {
            // The null-conditional yields null when the manual-entry page closes without a result.
            GarageCarCreateFromCustomDto result =
                (await NavigationManager.ShowAddMyCarFromOwnCarPageAsync())?.Parameters;

            if (result == null) return;

            var carCreate = result;

            GarageResponseDto added = await _garageManager.CreateFromCustomAsync(carCreate, CancellationToken.None);

            if (added == null)
                return;

            SetResult(new NavigationResult<bool>(true));

            // The car page opens before the toast. The events are sent only after both awaits
            // finish.
            await NavigationManager.ShowMyCarPageAsync(added.Id, true, false, null, _carAddedAtLeastOnce);

            await _dialogsService.ToastAsync("Сохранили в разделе «Мои авто»");
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddToastV0("custom", added.Id));
            SendAnalytics("custom");
        }

        private async Task OpenFromSearchAsync()
        {
            AddMyCarFromLinkPageViewModelResult result = await NavigationManager.ShowAddMyCarFromLinkPageAsync();

            // A null result or a null link makes IsNullOrEmpty true, so a dismissed overlay and an
            // empty URL both end the flow.
            if (string.IsNullOrEmpty(result?.Link) == true) return;

            GarageResponseDto added = await _garageManager.CreateFromUrlAsync(result.Link, CancellationToken.None);

            if (added == null) return;

            SetResult(new NavigationResult<bool>(true));

            // Same follow-up as the manual flow: the car page, then the toast, then the events
            // with the new garage id.
            await NavigationManager.ShowMyCarPageAsync(added.Id, true, false, null, _carAddedAtLeastOnce);
            await _dialogsService.ToastAsync("Сохранили в разделе «Мои авто»");

            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddToastV0("link", added.Id));
            SendAnalytics("link");
        }

        /// <summary>
        /// Sends the source event with the flow's label ("favorites", "checks", "custom" or
        /// "link"). It is called only at the end of a successful add.
        /// </summary>
        private static void SendAnalytics(string type)
        {
            ClickstreamProvider.Instance.Send(new LorvitraMyAutoAddSourceV0(type));
        }
    }
}
