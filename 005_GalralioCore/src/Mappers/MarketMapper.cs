/*
 * Translates market statistics and market search parameters between the REST and DTO layers. The
 * parameter mappers work in both directions. Each copies the listed fields and then passes the new
 * object to the model's two-argument Map overload. Because that call runs after the initializer,
 * anything it assigns replaces the values set here. The two directions differ in how they treat
 * SourceIds and Share.
 */
using Galralio.Core.Models.Dto.Market;
using Galralio.Core.Models.RestRequests.Market;
using Galralio.Core.Models.RestResponses.Market;
using System;
using System.Linq;
using Galralio.Core.Models.Dto.Search;

namespace Galralio.Core.Mappers
{
    public static class MarketMapper
    {
        /// <summary>
        /// Adverts must be non-null. Each advert is mapped eagerly with false as its argument.
        /// </summary>
        public static MarketCommonModelDto Map(this MarketCommonModel model)
        {
            return new MarketCommonModelDto
            {
                TotalCars = model.TotalCars,
                Adverts = model.Adverts.Select(x => x.Map(false)).ToArray(),
                ErrorMessage = model.ErrorMessage,
                MinMileage = model.MinMileage,
                MinPrice = model.MinPrice,
                MaxMileage = model.MaxMileage,
                MaxPrice = model.MaxPrice,
                SoldCount = model.SoldCount,
                AvgPrice = model.AvgPrice,
                AvgSoldDays = model.AvgSoldDays,
                Liquidity = model.Liquidity,
                AvgMileage = model.AvgMileage,
                PublishedSoldCount = model.PublishedSoldCount,
                PublishedCount = model.PublishedCount,
                PriceStep = model.PriceStep,
                MileageStep = model.MileageStep,
                NoMarket = model.NoMarket,
                OnlyDemoMarket = model.OnlyDemoMarket
            };
        }

        public static GetMarketRequestParametersDto Map(this GetMarketRequestParameters model)
        {
            var result = new GetMarketRequestParametersDto
            {
                MarkId = model.MarkId,
                ModelId = model.ModelId,
                BodyTypes = model.BodyTypes,
                Engines = model.Engines,
                AdvertType = model.AdvertType,
                AdvertId = model.AdvertId,
                ModificationId = model.ModificationId,
                DorviraRegionIds = model.DorviraRegionIds,
                DorviraLocationIds = model.DorviraLocationIds,
                DriveIds = model.DriveIds,
                TransmissionIds = model.TransmissionIds,
                Volumes = model.Volumes,
                CarState = model.CarState,
                Years = model.Years,
                MinSaleDays = model.MinSaleDays,
                MaxSaleDays = model.MaxSaleDays,
                SourceIds = model.SourceIds ?? Array.Empty<int>(),
                SellerTypeList = model.SellerTypeList,
                Powers = model.Powers,
                OwnersCountMin = model.OwnersCountMin,
                OwnersCountMax = model.OwnersCountMax,
                Radius = model.Radius,
                MaxMileage = model.MaxMileage,
                MinMileage = model.MinMileage,
                MinPrice = model.MinPrice,
                MaxPrice = model.MaxPrice,
                Wheel = model.Wheel,
                ExcludeAdvertIds = model.ExcludeAdvertIds,
                GenerationIds = model.GenerationIds,
                IsFilterNull = model.IsFilterNull
            };

            // Runs after the initializer so it can add to or override the fields copied above.
            model.Map(result);

            return result;
        }

        public static GetMarketRequestParameters Map(this GetMarketRequestParametersDto model)
        {
            var result = new GetMarketRequestParameters
            {
                MarkId = model.MarkId,
                ModelId = model.ModelId,
                BodyTypes = model.BodyTypes,
                Engines = model.Engines,
                AdvertType = model.AdvertType,
                AdvertId = model.AdvertId,
                ModificationId = model.ModificationId,
                DorviraRegionIds = model.DorviraRegionIds,
                DorviraLocationIds = model.DorviraLocationIds,
                DriveIds = model.DriveIds,
                TransmissionIds = model.TransmissionIds,
                Volumes = model.Volumes,
                CarState = model.CarState,
                Years = model.Years,
                MinSaleDays = model.MinSaleDays,
                MaxSaleDays = model.MaxSaleDays,
                SourceIds = model.SourceIds,
                SellerTypeList = model.SellerTypeList,
                Powers = model.Powers,
                OwnersCountMin = model.OwnersCountMin,
                OwnersCountMax = model.OwnersCountMax,
                Radius = model.Radius,
                MaxMileage = model.MaxMileage,
                MinMileage = model.MinMileage,
                MinPrice = model.MinPrice,
                MaxPrice = model.MaxPrice,
                Wheel = model.Wheel,
                ExcludeAdvertIds = model.ExcludeAdvertIds,
                Share = model.Share,
                GenerationIds = model.GenerationIds,
                IsFilterNull = model.IsFilterNull
            };

            model.Map(result);

            return result;
        }
    }
}
