/*
 * Wraps a body-type constant as a selectable item that shows a private-use Unicode character as
 * its icon, chosen by the item's Id, at a size that also depends on the Id.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Search.Items;

public class BodyTypeItemViewModel : SelectableItemVm<ConstantModelDto>
{
    public BodyTypeItemViewModel(ConstantModelDto item,
        Func<SelectableItemVm<ConstantModelDto>, Task> func = null)
        : base(item,
            item.Name, func)
    {
        // Ids not listed here, such as 6 or 15, leave ImageSource null; Ids 2 and 21 share the
        // same character.
        ImageSource = item.Id switch
        {
            1 => "\uE826",
            2 => "\uE81F",
            3 => "\uE81D",
            4 => "\uE820",
            5 => "\uE828",
            7 => "\uE827",
            8 => "\uE825",
            9 => "\uE81E",
            10 => "\uE822",
            11 => "\uE824",
            12 => "\uE821",
            13 => "\uE823",
            14 => "\uE8BC",
            19 => "\uE8E6",
            20 => "\uE86E",
            21 => "\uE81F",
            _ => null
        };

        // Id 20 is drawn at 26, every other Id at 22.
        FontSize = item.Id == 20
            ? 26
            : 22;
    }

    public string ImageSource { get; }

    public int FontSize { get; }
}
