/*
 * Selectable brand entry that carries header, sub-header, disabled and visibility flags for the
 * list; when CanSelect is false, a selection attempt returns the item itself and skips the base
 * selection logic.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Search.Items;

public class BrandItemViewModel : SelectableItemVm<ConstantModelDto>
{
    public BrandItemViewModel(ConstantModelDto item,
        string text = null,
        Func<SelectableItemVm<ConstantModelDto>, Task> func = null)
        : base(item,
            text,
            func)
    {
    }

    public bool CanSelect { get; set; } = true;

    public bool IsHeader { get; set; }

    public bool IsSubHeader { get; set; }

    public bool IsDisabled { get; set; }

    public bool IsVisible { get; set; }

    /// <summary>
    /// CanSelect defaults to true, so only rows where a caller sets it to false ignore selection.
    /// </summary>
    protected override Task<ISelectableItemVm> SelectAsync()
    {
        if (!CanSelect)
        {
            return Task.FromResult<ISelectableItemVm>(this);
        }

        return base.SelectAsync();
    }
}
