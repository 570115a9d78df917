
/*
 * Carries selected and available items as int arrays, kept by reference, plus single-select and
 * new-checkbox flags that default to false; nothing changes after construction.
 */
namespace Galralio.Core.Navigation.Parameters
{
    public class SelectBodyTypePageViewModelNavigationParameter : INavigationParameter
    {
        public SelectBodyTypePageViewModelNavigationParameter(
            int[] selectedItems,
            int[] availableItems,
            bool isSingleSelect = false,
            bool useNewCheckBoxes = false)
        {
            SelectedItems = selectedItems;
            AvailableItems = availableItems;
            IsSingleSelect = isSingleSelect;
            UseNewCheckBoxes = useNewCheckBoxes;
        }

        public int[] SelectedItems { get; }

        public int[] AvailableItems { get; }

        public bool IsSingleSelect { get; }

        public bool UseNewCheckBoxes { get; }
    }
}
