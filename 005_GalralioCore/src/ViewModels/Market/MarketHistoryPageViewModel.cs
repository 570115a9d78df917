/*
 * Loads the first page of market history entries and wraps each one in an item view model whose
 * selection callback is handled here. A navigation flag set in Prepare decides what happens on
 * each selection. When the flag is set, a confirm dialog offers the tariffs page. Otherwise a
 * clickstream event is sent and the entry's deep link is followed. Prepare must run before any
 * item is selected for the flag to take effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorvira.Clickstream.Generated.Events;
using Galralio.Core.Analytics.Interfaces;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Managers.Market;
using Galralio.Core.Models.RestResponses.Market;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Services.Dialogs;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Common;
using Galralio.Core.ViewModels.Market.Items;
using ReactiveUI;
using Task = System.Threading.Tasks.Task;

namespace Galralio.Core.ViewModels.Market
{
    public class MarketHistoryPageViewModel :
        BaseItemsPageViewModel<MarketHistoryItemViewModel>,
        IBasePageViewModel<NavigationParameter<bool>>
    {
        #region Private members
        private readonly IDialogsService _dialogsService;
        private readonly IMarketManager _marketManager;
        /// <summary>
        /// Set from the navigation parameter in Prepare; while true, every selection ends at the
        /// tariff dialog.
        /// </summary>
        private bool _isTestRequestsEnded;
        #endregion

        #region Constructor
        public MarketHistoryPageViewModel(
            IMarketManager marketManager,
            IDialogsService dialogsService)
        {
            _dialogsService = dialogsService;
            _marketManager = marketManager;
        }
        #endregion

        #region Interface implementation
        /// <inheritdoc />
        public void Prepare(NavigationParameter<bool> parameter)
        {
            _isTestRequestsEnded = parameter.Data;
        }
        #endregion

        #region Overriden methods
        /// <inheritdoc />
        protected override async Task<IEnumerable<MarketHistoryItemViewModel>> LoadItemsAsync(bool forceUpdate)
        {
            // Requests 50 entries at offset 0; forceUpdate is not used, so a refresh repeats the
            // same request.
            var paginationItems = await _marketManager.GetMarketHistoryAsync(50, 0);
            
            // A null response, null data or zero entries all set IsEmpty.
            if (paginationItems?.Data is null || paginationItems.Data.Length == 0)
                IsEmpty = true;

            // Yields null rather than an empty sequence when the response or its data is null;
            // each item gets SelectItemAsync as its selection callback.
            return paginationItems?.Data
                ?.Select(item => new MarketHistoryItemViewModel(item, SelectItemAsync));
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Выбор элемента коллекции из пагинации
        /// </summary>
        /// <param name="item">Выбранный элемент</param>
        private async Task SelectItemAsync(SelectableItemVm<MarketHistoryModel> item)
        {
            if (_isTestRequestsEnded)
            {
                // The dialog's confirm action pushes the tariffs page; the method then returns
                // without sending analytics or navigating.
                await _dialogsService.NewConfirmAsync(
                    "market_test_over",
                    "Тестовые запросы закончились",
                    "Чтобы продолжить пользоваться рынком, необходимо подключить тариф",
                    "Подключить тариф",
                    () => NavigationManager.ShowTariffsPageAsync(NavigationType.Push));
                    
                return;
            }
            
            ClickstreamProvider.Instance.Send(new LorvitraMarketHistoryItemV0());
            
            // Entries whose Deeplink fails IsDeepLink are only recorded by the click event and
            // cause no navigation.
            if (!item.Item.Deeplink.IsDeepLink())
                return;
            
            // This page is closed first, then the deep link is opened with MarketHistory passed as
            // the page type.
            await NavigationManager.CloseAsync(this);
            await NavigationManager.NavigateAsync(new Uri(item.Item.Deeplink), PagesTypeEnum.MarketHistory);
        }
        #endregion
    }
}
