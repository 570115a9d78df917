/*
 * Immutable navigation argument with selected seller type ids, a market filter flag and an
 * optional seller type filter view model.
 */
using Galralio.Core.ViewModels.Common.Filters;

namespace Galralio.Core.Navigation.Parameters
{
	public class SelectSellerTypePageViewModelNavigationParameter : INavigationParameter
	{
		/// <summary>
		/// Only selectedItems is required. The flag defaults to false and the filter view model
		/// defaults to null.
		/// </summary>
		public SelectSellerTypePageViewModelNavigationParameter(int[] selectedItems, bool isMarketFilter = false,
			SellerTypeFilterViewModel sellerTypeFilter = null)
		{
			SelectedItems = selectedItems;
			IsMarketFilter = isMarketFilter;
			SellerTypeFilter = sellerTypeFilter;
		}

		public int[] SelectedItems { get; }
		public bool IsMarketFilter { get; }
		public SellerTypeFilterViewModel SellerTypeFilter { get; }
	}
}
