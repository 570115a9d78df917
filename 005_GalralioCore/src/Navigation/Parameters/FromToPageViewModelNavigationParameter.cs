/*
 * Settable double-based variant of the from-to parameter: nullable value arrays, selected bounds,
 * a CanBeNullable flag and a min-max filter item view model, all null or false until assigned.
 */
using Galralio.Core.ViewModels.Common.Filters;

namespace Galralio.Core.Navigation.Parameters
{
    public class FromToPageViewModelNavigationParameter : INavigationParameter
    {
        public string Title { get; set; }
        
        public double?[] FromValue { get; set; }
        
        public double?[] ToValue { get; set; }
        
        public double? FromSelectedValue { get; set; }
        
        public double? ToSelectedValue { get; set; }
        
        public bool CanBeNullable { get; set; }
        
        public MinMaxFilterItemViewModel MinMaxFilterItemViewModel { get; set; }
    }
}
