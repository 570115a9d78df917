/*
 * Groups market statistic items under a string key, passing the key and items straight to the
 * generic group base.
 */
using System.Collections.Generic;
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.ViewModels.Market.Items;

namespace Galralio.Core.ViewModels.Market
{
    public class MarketStatisticItemGroup : GroupItems<string, MarketStatisticItemViewModel>
    {
        public MarketStatisticItemGroup(string key, IEnumerable<MarketStatisticItemViewModel> items) : base(key, items)
        {
        }
    }
}
