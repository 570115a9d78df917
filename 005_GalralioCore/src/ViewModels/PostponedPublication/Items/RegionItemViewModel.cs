/*
 * Wraps a postponed-publication region as a selectable item labelled with its Name, adding a fixed
 * enabled state that picks the text colour and an optional formatted price.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses.Common;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// A region in the region list of a postponed publication, with its price when asked for.
    /// </summary>
    public class RegionItemViewModel : SelectableItemVm<PostponedRegionItem>
    {
        public RegionItemViewModel(PostponedRegionItem item, bool isEnable, bool showPrice,
            Func<SelectableItemVm<PostponedRegionItem>, Task> select)
            : base(item, item?.Name, select)
        {
            IsEnable = isEnable;
            // When showPrice is false or the item is null, RegionPrice stays null.
            RegionPrice = showPrice ? item?.Price.ToPrice() : null;
        }

        public bool IsEnable { get; }

        public string RegionPrice { get; }

        /// <summary>
        /// Computed on each read; IsEnable is only set in the constructor, so the colour never
        /// changes after creation.
        /// </summary>
        public Color TextColor => IsEnable ? CoreColors.TextPrimary : CoreColors.TextDisabled;
    }
}
