/*
 * Carries a title, search placeholder, items and selection; SelectedItems is null unless given,
 * and multi-select defaults to false.
 */
using Galralio.Core.Models;

namespace Galralio.Core.Navigation.Parameters
{
    public class SelectItemPageViewModelNavigationParameter : INavigationParameter
    {
        public SelectItemPageViewModelNavigationParameter(
            string title,
            string searchPlaceholder,
            INamedObject[] items,
            INamedObject[] selectedItems = null,
            bool isMultiSelect = false)
        {
            Title = title;
            SearchPlaceholder = searchPlaceholder;
            Items = items;
            SelectedItems = selectedItems;
            IsMultiSelect = isMultiSelect;
        }

        /// <summary>
        /// This overload wraps one selected item in a one-element array and forces single
        /// selection; a null item yields an array holding one null, not a null array.
        /// </summary>
        public SelectItemPageViewModelNavigationParameter(
            string title,
            string searchPlaceholder,
            INamedObject[] items,
            INamedObject selectedItem) : this(title, searchPlaceholder, items, new[] { selectedItem }, false)
        {
        }

        public string Title { get; }

        public string SearchPlaceholder { get; }

        public INamedObject[] Items { get; }

        public INamedObject[] SelectedItems { get; }

        public bool IsMultiSelect { get; }
    }
}
