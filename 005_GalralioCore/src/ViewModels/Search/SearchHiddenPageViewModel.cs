/*
 * Shows the adverts the user has hidden from the search feed, paged by CarAdvertsViewModel with
 * LoadItems as its data source. Every loaded item is given ShowActionsCommand, which sends a click
 * event, opens the car page and, depending on the action chosen there, removes the item from this
 * list. A second command shows an explanatory popup. Of the constructor's dependencies only the
 * search manager is kept in a field.
 */
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Common.Logger;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Account;
using Galralio.Core.Managers.Search;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.Services.Settings;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Search.Items;
using ReactiveUI;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galralio.Core.ViewModels.Search
{
    public class SearchHiddenPageViewModel : BasePageViewModel
    {
        private readonly ISearchManager _searchManager;

        public SearchHiddenPageViewModel(IAccountManager accountManager, ISearchManager searchManager, ISettingsService settingsService)
        {
            _searchManager = searchManager;

            CarAdverts = new CarAdvertsViewModel(30, LoadItems, null, IsFirstAppearingObservable, true, "search_hidden", Banners).DisposeWith(CommandDisposables);
            ShowActionsCommand = this.CreateCommandFromTask<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult>(ShowActionsAsync, null, false, true, false, 500);
            ShowPageDescriptionCommand = this.CreateCommandFromTask(ShowPageDescriptionAsync, null, true, true, false, 500);
        }

        public CarAdvertsViewModel CarAdverts { get; }

        public ReactiveCommand<SearchResultItemViewModel, SearchResultCarActionsPageNavigationResult> ShowActionsCommand { get; }

        public ICommand ShowPageDescriptionCommand { get; }

        /// <summary>
        /// Asks the search manager for the requested window and wraps each advert as an item marked
        /// hidden, with hiding turned off and ShowActionsCommand attached. A null result is passed
        /// on as null. The Select is lazy, so item view models are built only when the caller
        /// enumerates the sequence.
        /// </summary>
        private async Task<System.Collections.Generic.IEnumerable<ISearchResultItemViewModel>> LoadItems(int start, int count)
        {
            var result = await _searchManager.GetHiddenAdvertsAsync(start, count);

            return result?.Select(x => new SearchResultItemViewModel(x, false, SearchResultItemViewModel.SearchResultItemPageType.Hidden, false)
            {
                ShowActionsCommand = ShowActionsCommand,
                IsHiddenAdvert = true,
                IsHideEnabled = false
            });
        }

        private async Task<SearchResultCarActionsPageNavigationResult> ShowActionsAsync(SearchResultItemViewModel selectedCar)
        {
            SearchResultCarActionsPageNavigationResult result = null;

            // A null selection is only logged and yields a null result without navigating.
            if (selectedCar == null)
            {
                logger.InformationEx("selectedCar is null");
                return result;
            }

            // The click event is sent before navigation, so it is recorded even when the car page
            // returns no result.
            ClickstreamProvider.Instance.Send(new Dorvira.Clickstream.Generated.Events.LorvitraAdClickV1(selectedCar.Id, "hidden"));

            result = await ConstUtils.OpenCarAsync(NavigationManager, selectedCar, "hidden", true, false);

            if (result != null)
            {
                // && binds tighter than ||, so this reads as (Hide and hiding succeeded) or
                // (RemoveFromHidden and restoring succeeded and the item is still listed). Each
                // Try call is awaited only when its action matches, and the Contains check applies
                // only to the restore case.
                if (result.SelectedAction == SearchCarResultAction.Hide && await selectedCar.TryHideItemAsync() || result.SelectedAction == SearchCarResultAction.RemoveFromHidden && await selectedCar.TryReestablishAdvertAsync() && CarAdverts.Items.Contains(selectedCar))
                {
                    // The item leaves this list in both cases: after hiding again or after being
                    // restored to the feed.
                    CarAdverts.Items.Remove(selectedCar);
                    CarAdverts.RemoveBannerIfOnlyOne();
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the popup from an identifier string, a title, body text and a button caption, and
        /// returns the navigation task without awaiting it, so the command completes when the popup
        /// call does.
        /// </summary>
        private Task ShowPageDescriptionAsync()
        {
            var messageParams = new MessageButtonBackdropPageNavigationParameter(
                "37215029-ff37-4e31-b440-2ff1875c59b7",
                "Скрытые объявления",
                "В этом разделе отображаются все объявления, которые были скрыты вами из\u00A0ленты поиска. Вы можете восстановить объявление, и оно снова отобразится в\u00A0ленте поиска",
                "Хорошо"
            );


            return NavigationManager.ShowPopupPageAsync(messageParams, Enums.Overlay.OverlayLayer.Page);
        }
    }
}
