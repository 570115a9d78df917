/*
 * Settable options for an items page: a title, the full and selected INameList sequences,
 * single-selection and radio-button flags, an empty-state message and a constant-model filter
 * item. Sequences are kept as given, so a lazy IEnumerable is not evaluated here.
 */
using System.Collections.Generic;
using Galralio.Core.Models;
using Galralio.Core.ViewModels.Common.Filters;

namespace Galralio.Core.Navigation.Parameters
{
    public class ItemsPageViewModelNavigationParameter : INavigationParameter
    {
        public string Title { get; set; }
        
        public IEnumerable<INameList> Items { get; set; }
        
        public IEnumerable<INameList> SelectedItems { get; set; }
        
        public bool IsOnlyOneCanBeSelected { get; set; }
        
        public bool UseRadioButton { get; set; }
        
        public string EmptyStateMessage { get; set; }
        
        public ConstantModelItemsFilterItemViewModel ConstantModelItemsFilterItemViewModel { get; set; }
    }
}
