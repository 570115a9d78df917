/*
 * Gathers market search criteria for one car mark and model, on top of the Autoteka-prefixed flags
 * inherited from AutotekaFilterDto. Create builds an instance from a query dictionary that maps
 * keys to string arrays, with typed lookups done by extension helpers from
 * Galralio.Core.Extensions. IsValid then decides whether the required criteria are present. Create
 * never calls IsValid, so a caller has to check validity itself before using the result. Range
 * pairs such as MinPrice and MaxPrice are stored as given, with no check that the minimum is below
 * the maximum.
 */
using System;
using System.Collections.Generic;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.RestResponses;
using Galralio.Core.Models.RestResponses.Market;

namespace Galralio.Core.Models.Dto.Market
{
    public class GetMarketRequestParametersDto : AutotekaFilterDto
    {
        /// <summary>
        /// IsValid counts a null MarkId as 0, which means missing; ModelId is checked the same way.
        /// </summary>
        public int? MarkId { get; set; }

        public int? ModelId { get; set; }

        public int[] GenerationIds { get; set; }

        public int? ModificationId { get; set; }

        public int[] BodyTypes { get; set; }

        public int[] Engines { get; set; }

        public int[] DriveIds { get; set; }

        public int[] TransmissionIds { get; set; }

        public double[] Volumes { get; set; }

        public int[] Powers { get; set; }

        /// <summary>
        /// Years, BodyTypes and TransmissionIds each need at least one element to pass IsValid, and
        /// a null array fails just like an empty one.
        /// </summary>
        public int[] Years { get; set; }

        public string AdvertType { get; set; }

        public long? AdvertId { get; set; }

        public int[] ExcludeAdvertIds { get; set; }

        public int[] DorviraRegionIds { get; set; }

        public int[] DorviraLocationIds { get; set; }

        /// <summary>
        /// CarState and AdvertType must be non-empty strings to pass IsValid.
        /// </summary>
        public string CarState { get; set; }

        public int? MinSaleDays { get; set; }

        public int? MaxSaleDays { get; set; }

        public int[] SellerTypeList { get; set; }

        public int? OwnersCountMin { get; set; }

        public int? OwnersCountMax { get; set; }

        public int? Radius { get; set; }

        public int? MinMileage { get; set; }

        public int? MaxMileage { get; set; }

        public int? MinPrice { get; set; }

        public int? MaxPrice { get; set; }

        public int? Wheel { get; set; }
        
        public string Share { get; set; }

        /// <summary>
        /// Create sets this to false when its lookup gives null.
        /// </summary>
        public bool IsFilterNull { get; set; }

        /// <summary>
        /// Returns true only if every required criterion is present. Example: MarkId 3, ModelId 12,
        /// Years [2018], BodyTypes [1], TransmissionIds [2], and non-empty CarState and AdvertType
        /// give true. Setting Years to null gives false, because the lifted comparison null &gt; 0
        /// evaluates to false and the &amp;&amp; chain stops there.
        /// </summary>
        public bool IsValid()
        {
            return MarkId.GetValueOrDefault() != 0 &&
                   ModelId.GetValueOrDefault() != 0 &&
                   Years?.Length > 0 &&
                   BodyTypes?.Length > 0 &&
                   TransmissionIds?.Length > 0 &&
                   !string.IsNullOrEmpty(CarState) &&
                   !string.IsNullOrEmpty(AdvertType);
        }

        /// <summary>
        /// Each key passed through ToLowerInvariant is the lowercased property name, so MarkId is
        /// read from "markid"; renaming a property therefore changes the key it reads. SourceIds
        /// and SellerTypeList fall back to empty arrays, and OnlyAutoteka and IsFilterNull fall
        /// back to false, when the helper gives null. The other properties keep the helper's result
        /// unchanged, including null.
        /// </summary>
        public static GetMarketRequestParametersDto Create(IDictionary<string, string[]> queries)
        {
            return new GetMarketRequestParametersDto
            {
                MarkId = queries.GetIntValue(nameof(MarkId).ToLowerInvariant()),
                ModelId = queries.GetIntValue(nameof(ModelId).ToLowerInvariant()),
                GenerationIds = queries.GetIntArrayValue(nameof(GenerationIds).ToLowerInvariant()),
                ModificationId = queries.GetIntValue(nameof(ModificationId).ToLowerInvariant()),
                BodyTypes = queries.GetIntArrayValue(nameof(BodyTypes).ToLowerInvariant()),
                Engines = queries.GetIntArrayValue(nameof(Engines).ToLowerInvariant()),
                DriveIds = queries.GetIntArrayValue(nameof(DriveIds).ToLowerInvariant()),
                TransmissionIds = queries.GetIntArrayValue(nameof(TransmissionIds).ToLowerInvariant()),
                Volumes = queries.GetDoubleArrayValue(nameof(Volumes).ToLowerInvariant()),
                Powers = queries.GetIntArrayValue(nameof(Powers).ToLowerInvariant()),
                Years = queries.GetIntArrayValue(nameof(Years).ToLowerInvariant()),
                AdvertType = queries.GetStringValue(nameof(AdvertType).ToLowerInvariant()),
                AdvertId = queries.GetLongValue(nameof(AdvertId).ToLowerInvariant()),
                DorviraRegionIds = queries.GetIntArrayValue(nameof(DorviraRegionIds).ToLowerInvariant()),
                DorviraLocationIds = queries.GetIntArrayValue(nameof(DorviraLocationIds).ToLowerInvariant()),
                CarState = queries.GetStringValue(nameof(CarState).ToLowerInvariant()),
                MinSaleDays = queries.GetIntValue(nameof(MinSaleDays).ToLowerInvariant()),
                MaxSaleDays = queries.GetIntValue(nameof(MaxSaleDays).ToLowerInvariant()),
                SourceIds = queries.GetIntArrayValue(nameof(SourceIds).ToLowerInvariant()) ?? Array.Empty<int>(),
                SellerTypeList = queries.GetIntArrayValue(nameof(SellerTypeList).ToLowerInvariant()) ?? Array.Empty<int>(),
                OwnersCountMin = queries.GetIntValue(nameof(OwnersCountMin).ToLowerInvariant()),
                OwnersCountMax = queries.GetIntValue(nameof(OwnersCountMax).ToLowerInvariant()),
                Radius = queries.GetIntValue(nameof(Radius).ToLowerInvariant()),
                MaxMileage = queries.GetIntValue(nameof(MaxMileage).ToLowerInvariant()),
                AutotekaIsOriginalPts = queries.GetBoolValue(nameof(AutotekaIsOriginalPts).ToLowerInvariant()),
                AutotekaWasInCarSharing = queries.GetBoolValue(nameof(AutotekaWasInCarSharing).ToLowerInvariant()),
                AutotekaWasInTaxi = queries.GetBoolValue(nameof(AutotekaWasInTaxi).ToLowerInvariant()),
                AutotekaIsPledged = queries.GetBoolValue(nameof(AutotekaIsPledged).ToLowerInvariant()),
                AutotekaHasInfo = queries.GetBoolValue(nameof(AutotekaHasInfo).ToLowerInvariant()),
                AutotekaNoCrashes = queries.GetBoolValue(nameof(AutotekaNoCrashes).ToLowerInvariant()),
                AutotekaMinorCrashes = queries.GetBoolValue(nameof(AutotekaMinorCrashes).ToLowerInvariant()),
                AutotekaMajorCrashes = queries.GetBoolValue(nameof(AutotekaMajorCrashes).ToLowerInvariant()),
                AutotekaMaxOwnersCount = queries.GetIntValue(nameof(AutotekaMaxOwnersCount).ToLowerInvariant()),
                AutotekaIsRealMileage = queries.GetBoolValue(nameof(AutotekaIsRealMileage).ToLowerInvariant()),
                AutotekaIsStealing = queries.GetBoolValue(nameof(AutotekaIsStealing).ToLowerInvariant()),
                AutotekaIsRestrictions = queries.GetBoolValue(nameof(AutotekaIsRestrictions).ToLowerInvariant()),
                OnlyAutoteka = queries.GetBoolValue(nameof(OnlyAutoteka).ToLowerInvariant()) ?? false,
                MinMileage = queries.GetIntValue(nameof(MinMileage).ToLowerInvariant()),
                MinPrice = queries.GetIntValue(nameof(MinPrice).ToLowerInvariant()),
                MaxPrice = queries.GetIntValue(nameof(MaxPrice).ToLowerInvariant()),
                Wheel = queries.GetIntValue(nameof(Wheel).ToLowerInvariant()),
                ExcludeAdvertIds = queries.GetIntArrayValue(nameof(ExcludeAdvertIds).ToLowerInvariant()),
                Share = queries.GetStringValue(nameof(Share)),
                IsFilterNull = queries.GetBoolValue(nameof(IsFilterNull).ToLowerInvariant()) ?? false
            };
        }

        /// <summary>
        /// Starts as an empty array, and Create also replaces null with an empty array, so an
        /// instance built by Create never has null SourceIds.
        /// </summary>
        public int[] SourceIds { get; set; } = Array.Empty<int>();
    }
}
