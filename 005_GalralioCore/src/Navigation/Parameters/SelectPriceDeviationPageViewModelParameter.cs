/*
 * Immutable navigation argument holding an absolute min/max pair, a percent min/max pair and two
 * flags.
 */
namespace Galralio.Core.Navigation.Parameters
{
	public class SelectPriceDeviationPageViewModelParameter : INavigationParameter
	{
		/// <summary>
		/// Every bound is nullable, so either end of either range can be absent. Values are stored
		/// as given, with no check that min is below max.
		/// </summary>
		public SelectPriceDeviationPageViewModelParameter(int? min, int? max, int? minPercent, int? maxPercent, bool isPercent, bool isAdsWithoutMarket)
		{
			Min = min;
			Max = max;
			MinPercent = minPercent;
			MaxPercent = maxPercent;
			IsPercent = isPercent;
			IsAdsWithoutMarket = isAdsWithoutMarket;
		}

		public int? Min { get; }
		public int? Max { get; }
		public int? MinPercent { get; }
		public int? MaxPercent { get; }
		public bool IsPercent { get; }
		public bool IsAdsWithoutMarket { get; }
	}
}
