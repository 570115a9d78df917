/*
 * Wraps a market history record as a selectable list item, using its Title as the display text and
 * keeping its CreateDate for display.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.Market;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Market.Items
{
    public class MarketHistoryItemViewModel : SelectableItemVm<MarketHistoryModel>
    {
        /// <summary>
        /// item must not be null, because item.Title is read before the constructor body runs.
        /// </summary>
        public MarketHistoryItemViewModel(MarketHistoryModel item,
            Func<SelectableItemVm<MarketHistoryModel>, Task> func = null) : base(item, item.Title, func, true)
        {
            CreateDate = item.CreateDate;
        }

        public DateTime? CreateDate { get; }
    }
}
