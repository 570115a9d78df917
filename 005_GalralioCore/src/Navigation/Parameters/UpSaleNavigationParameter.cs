/*
 * Immutable navigation argument wrapping one upsell model response, set at construction.
 */
using Galralio.Core.Models.RestResponses.Search;

namespace Galralio.Core.Navigation.Parameters
{
	public class UpSaleNavigationParameter : INavigationParameter
	{
		public UpSaleNavigationParameter(UpSaleModelResponse model)
		{
			Model = model;
		}
		public UpSaleModelResponse Model { get; }
	}
}
