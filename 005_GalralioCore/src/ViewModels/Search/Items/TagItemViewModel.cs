/*
 * Tag item backed by a ConstantModelDto that adds nothing to the base selectable item. It passes
 * through the item, the optional text and the selection callback, with true for the base flag.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Search.Items
{
    public class TagItemViewModel : SelectableItemVm<ConstantModelDto>
    {
        public TagItemViewModel(
            ConstantModelDto item, 
            string? text = null, 
            Func<SelectableItemVm<ConstantModelDto>, Task>? func = null) 
            : base(item, text, func, true)
        {
        }
    }
}
