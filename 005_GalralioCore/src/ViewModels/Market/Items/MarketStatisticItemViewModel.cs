/*
 * Wraps a region statistics record as a text item and marks it as the current region when the
 * given region string matches the record's Id.
 */
using Galralio.Core.Models.RestResponses.Market;
using Galralio.Core.ViewModels.Base.Items;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Market.Items
{
    public class MarketStatisticItemViewModel : TextItemViewModel<AdvertStatisticModel>
    {
        public MarketStatisticItemViewModel(AdvertStatisticModel model, string carRegion = null) : base(model)
        {
            if (!string.IsNullOrWhiteSpace(carRegion))
            {
                // The match is an exact text comparison, so "77" matches an Id of 77. A null or
                // blank carRegion skips the check and leaves the flag false.
                if (carRegion == model.Id.ToString())
                {
                    IsCurrentRegion = true;
                }
            }
        }

        [Reactive]
        public bool IsCurrentRegion { get; set; }
    }
}
