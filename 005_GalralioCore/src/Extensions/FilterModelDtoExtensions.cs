/*
 * Decides whether a search filter sets any criterion by testing its nullable bounds and flags for
 * a value, its id lists for entries, its volume bounds, and its OnlyDelay flag.
 */
using System.Linq;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Extensions
{
    public static class FilterModelDtoExtensions
    {
        /// <summary>
        /// True when the filter narrows the search by any criterion (a bound, a list or a flag).
        /// </summary>
        public static bool CheckIsHasSelectedProperties(this FilterModelDto filter)
        {
            if (filter == null)
                return false;

            // Flags stored as int?, such as State and IsRight, are included; any non-null value,
            // even 0, counts as selected.
            int?[] values =
            {
                filter.PriceMin, filter.PriceMax, filter.MileageMin, filter.MileageMax, filter.YearMin,
                filter.YearMax, filter.DiffMin, filter.DiffMax, filter.DiffPercentMin, filter.DiffPercentMax,
                filter.PhoneCountMax, filter.OwnersCountMin, filter.OwnersCountMax, filter.State,
                filter.ChangePriceFromType, filter.PowerMin, filter.PowerMax, filter.Radius, filter.IsRight,
                filter.MinDays, filter.MaxDays
            };
            // A list counts only when it is non-null and has entries; an empty array selects
            // nothing, just like null.
            int[][] lists =
            {
                filter.DriveList, filter.EngineList, filter.SellerTypeList, filter.ChangePriceTypeList,
                filter.SourceIdList, filter.DorviraRegionIdList, filter.DorviraLocationIdList,
                filter.TransmissionList, filter.BodyTypeList, filter.ColorList, filter.MarkIdList,
                filter.MarkTypeList, filter.ModelIdList, filter.GenerationIdList, filter.TagsList
            };

            return values.Any(v => v.HasValue)
                   || lists.Any(l => l is { Length: > 0 })
                   || filter.VolumeMin.HasValue || filter.VolumeMax.HasValue
                   || filter.OnlyDelay == true;
        }
    }
}
