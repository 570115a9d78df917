/*
 * Inputs for a region selection page: selected region and city ids, a radius, confirmation and
 * change flags, excluded regions, a change time, a profile and recommended regions. Only the
 * region ids are required and every other argument has a default. Most values are fixed once the
 * object is built.
 */
using System;
using System.Collections.Generic;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Account;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.ViewModels.Common.Filters;

namespace Galralio.Core.Navigation.Parameters
{
	public class SelectRegionPageViewModelNavigationParameter : INavigationParameter
	{
		/// <summary>
		/// selectedRegionIds is stored as given, even when null. Every optional argument passes
		/// through unchanged except regionChangeTime.
		/// </summary>
		public SelectRegionPageViewModelNavigationParameter(int[] selectedRegionIds, int[] selectedCityIds = null,
			int? radius = null, bool needRequestForConfirm = false, HashSet<int> excludedRegions = null, bool isAllowChangeRegion = false,
			bool isMultipleChangeRegion = false, DateTime? regionChangeTime = default, string regionName = null,
			MyProfileDto userProfile = null, int? postponedDuration = null, RecommendedRegionDto[] recommendedRegions = null)
		{
			SelectedRegionIds = selectedRegionIds;
			SelectedCityIds = selectedCityIds;
			Radius = radius;
			NeedRequestForConfirm = needRequestForConfirm;
			ExcludedRegions = excludedRegions;
			IsAllowChangeRegion = isAllowChangeRegion;
			IsMultipleChangeRegion = isMultipleChangeRegion;

			// The default for DateTime? is null, so when it is omitted RegionChangeTime becomes
			// DateTime.Today, the local date at midnight when the object is built. A passed value
			// such as a time of 14:30 is kept with its time part.
			RegionChangeTime = regionChangeTime ?? DateTime.Today;
			RegionName = regionName;
			UserProfile = userProfile;
			PostponedDuration = postponedDuration;
			RecommendedRegions = recommendedRegions;
		}

		/// <summary>
		/// The constructor does not set this, so it starts null until a caller assigns it.
		/// </summary>
		public RegionFilterItemViewModel RegionFilter { get; set; }
		public int[] SelectedRegionIds { get; }
		public int[] SelectedCityIds { get; }
		public int? Radius { get; }
		public bool NeedRequestForConfirm { get; }
		public HashSet<int> ExcludedRegions { get; }
		public bool IsAllowChangeRegion { get; }
		public bool IsMultipleChangeRegion { get; }
		public DateTime RegionChangeTime { get; }
		/// <summary>
		/// RegionName, UserProfile and RecommendedRegions stay settable after construction, unlike
		/// the other constructor-fed values.
		/// </summary>
		public string RegionName { get; set; }
		public MyProfileDto UserProfile { get; set; } = null;
		public int? PostponedDuration { get; }
		public RecommendedRegionDto[] RecommendedRegions { get; set; }
	}
}
