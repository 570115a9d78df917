/*
 * Wraps an auction chips info item as a selectable entry labelled by its display name, and copies
 * its description into a settable property.
 */
using Galralio.Core.Models.Dto.Auction;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Auction.Items
{
    public class AdditionalInfoSelectableItemViewModel : SelectableItemVm<ChipsInfoDto>
    {
        public AdditionalInfoSelectableItemViewModel(ChipsInfoDto item)
            : base(item, item.DisplayName)
        {
            Description = Item.Description;
        }

        public string Description { get; set; }
    }
}
