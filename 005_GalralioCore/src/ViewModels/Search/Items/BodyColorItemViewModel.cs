/*
 * Wraps a body-colour constant as a selectable item whose Color comes from CoreColors.GetBodyColor
 * by the item's Id, and gives white and black swatches a contrasting BorderColor.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Galralio.Core.Common;
using Galralio.Core.Common.Reactive;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Search.Items;

public class BodyColorItemViewModel : SelectableItemVm<ConstantModelDto>
{
    public BodyColorItemViewModel(ConstantModelDto item,
        Func<SelectableItemVm<ConstantModelDto>, Task> func = null)
        : base(item,
            item.Name,
            func)
    {
        Color = CoreColors.GetBodyColor(item.Id);

        if (Color == System.Drawing.Color.White)
        {
            BorderColor = System.Drawing.Color.Black;
            return;
        }

        if (Color == System.Drawing.Color.Black)
        {
            BorderColor = System.Drawing.Color.White;
        }
    }

    public System.Drawing.Color Color { get; }

    /// <summary>
    /// Black for white, white for black, and the default Color value for every other colour.
    /// </summary>
    public System.Drawing.Color BorderColor { get; }
}
