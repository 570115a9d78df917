/*
 * Loads this Grid's layout from XAML at runtime and supplies static functions that turn a
 * SearchDescriptionPageViewModel into (Text, Visible) pairs. Each tuple mapping reads one string
 * property from the model. A null model yields default, which is (null, false).
 */
using Galralio.Core.ViewModels.Search;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views/Pages/Search/SearchDescriptionOldView.xaml")]
    public partial class SearchDescriptionOldView : Grid
    {
        /// <summary>
        /// Builds the Grid's content from the XAML resource associated with this type.
        /// </summary>
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(SearchDescriptionOldView));
        }
        static (string Text, bool Visible) MappingPriceDiffFunc(SearchDescriptionPageViewModel vm)
        {
            // A present model always gives Visible true, even when the title itself is null or
            // empty; only a null model returns (null, false).
            return vm != null ? (vm.PriceDiffTitle, true) : default;
        }
        
        static (string Text, bool Visible) MappingPriceDiffIncomeValueFunc(SearchDescriptionPageViewModel vm)
        {
            return vm != null ? (vm.PriceDiffIncomeValue, true) : default;
        }
        
        static (string Text, bool Visible) MappingPriceDiffIncomeFunc(SearchDescriptionPageViewModel vm)
        {
            return vm != null ? (vm.PriceDiffIncome, true) : default;
        }
        
        static (string Text, bool Visible) MappingPriceDiffSpendingValueFunc(SearchDescriptionPageViewModel vm)
        {
            return vm != null ? (vm.PriceDiffSependingValue, true) : default;
        }
        
        static (string Text, bool Visible) MappingPriceDiffSpendingFunc(SearchDescriptionPageViewModel vm)
        {
            return vm != null ? (vm.PriceDiffSpending, true) : default;
        }
        
        static (string Text, bool Visible) MappingPriceDiffZeroFunc(SearchDescriptionPageViewModel vm)
        {
            return vm != null ? (vm.PriceDiffZero, true) : default;
        }
        
        static (string Text, bool Visible) MappingPriceDiffNoDataFunc(SearchDescriptionPageViewModel vm)
        {
            return vm != null ? (vm.PriceDiffNoData, true) : default;
        }
        
        /// <summary>
        /// Passes the model through unchanged as object rather than a tuple, so a null model maps
        /// to null.
        /// </summary>
        static object? MappingCurrentSearchDescriptionPageViewModelFunc(SearchDescriptionPageViewModel vm) => vm;
        /// <summary>
        /// Follows the same rule as the price-difference mappings: a present model gives
        /// (SearchDescriptionCardGray, true).
        /// </summary>
        static (string Text, bool Visible) MappingSearchDescriptionCardGrayFunc(SearchDescriptionPageViewModel vm)
        {
            return vm != null ? (vm.SearchDescriptionCardGray, true) : default;
        }
    }
}
