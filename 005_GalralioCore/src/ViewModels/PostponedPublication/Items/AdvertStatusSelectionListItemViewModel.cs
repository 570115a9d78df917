using System;
using Galralio.Core.Models.Dto.SelectionList;
using Galralio.Core.ViewModels.SelectionList.Items;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// A favourite status in the status list, with the editors for its extra data.
    /// </summary>
    public class AdvertStatusSelectionListItemViewModel : SelectionListItemViewModel
    {
        public AdvertStatusSelectionListItemViewModel(SelectionListItemDto model, Action<SelectionListItemViewModel> selectionAction = null)
            : base(model, selectionAction)
        {
        }

        public IAdvertStatusDetail[] Details { get; set; }
    }
}
