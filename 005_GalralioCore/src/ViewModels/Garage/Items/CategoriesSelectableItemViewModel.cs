using System;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.Garage;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Garage.Items
{
    /// <summary>
    /// An expense category chip of a garage car, named by its label.
    /// </summary>
    public class CategoriesSelectableItemViewModel : SelectableItemVm<GarageCarCategoryResponseDto>
    {
        public CategoriesSelectableItemViewModel(GarageCarCategoryResponseDto item,
            Func<SelectableItemVm<GarageCarCategoryResponseDto>, Task> selectionChanged)
            : base(item, item?.Label, selectionChanged)
        {
        }
    }
}
