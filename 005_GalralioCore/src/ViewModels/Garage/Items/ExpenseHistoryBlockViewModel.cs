using Galralio.Core.Common.Utils;
using Galralio.Core.ViewModels.Base;
using Galralio.Core.ViewModels.Controls.Items;

namespace Galralio.Core.ViewModels.Garage.Items
{
    /// <summary>
    /// The expenses of one day in the expense history, under the date as its title.
    /// </summary>
    public class ExpenseHistoryBlockViewModel : BaseViewModel
    {
        public string Title { get; set; }

        public MvxObservableCollection<ListItemViewModel> Items { get; } = new();
    }
}
