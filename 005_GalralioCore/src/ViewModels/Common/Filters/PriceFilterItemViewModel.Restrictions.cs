/*
 * Reports whether the selected price range breaks either of the tariff's optional price limits,
 * each of which applies only when it is set.
 */
using Galralio.Core.Models.RestResponses.PromoCodes;

namespace Galralio.Core.ViewModels.Common.Filters
{
    public partial class PriceFilterItemViewModel
    {
        /// <summary>
        /// True when the chosen price range reaches outside the price limits of the tariff.
        /// </summary>
        private bool IsRestricted(FilterRestrictionsDto restrictions)
        {
            if (restrictions == null)
            {
                return false;
            }

            var min = SelectedMinValue;
            var max = SelectedMaxValue;

            // Example: with MinPrice 100000, a selection of 50000 to 200000 is restricted because
            // its lower end is under the limit.
            var belowMin = restrictions.MinPrice.HasValue
                           && (min < restrictions.MinPrice || max < restrictions.MinPrice);
            // Example: with MaxPrice 1000000, a selection of 200000 to 1500000 is restricted
            // because its upper end is over the limit.
            var aboveMax = restrictions.MaxPrice.HasValue
                           && (max > restrictions.MaxPrice || min > restrictions.MaxPrice);

            return belowMin || aboveMax;
        }
    }
}
