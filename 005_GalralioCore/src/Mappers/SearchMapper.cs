/*
 * Extension methods that turn REST response models into DTOs. Each Map copies fields one to one
 * and fills gaps: null arrays become empty ones, nullable flags get fixed defaults, a missing id
 * becomes Int32.MinValue, and Autoteka codes become AutotekaCheckStatus values. NewCarsResponse
 * mapping reuses the CarModel and AutotekaFeedUpdateModel overloads for its lists, and favorite
 * data goes through another Map overload only when present.
 */
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Advert;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestResponses;
using System;
using System.Linq;
using Galralio.Core.Models.RestRequests.Search;
using Galralio.Core.Models.RestResponses.Advert;
using Galralio.Core.Models.RestResponses.FilterModels;
using Galralio.Core.Models.RestResponses.Search;
using Galralio.Core.Common.Utils;
using Galralio.Core.Models.Dto.Favorite;

namespace Galralio.Core.Mappers
{
    public static class SearchMapper
    {
        /// <summary>
        /// Returns null for a null response, so callers can pass a failed lookup straight through.
        /// In the result, CarHistory and PriceRanges are never null.
        /// </summary>
        public static CarDetailDto Map(this CarDetailResponse response)
        {
            if (response is null)
                return null;
            
            // Mileage: -1 maps to 0, a positive value is kept, and 0, other negatives or null
            // become null; for example, -1 gives 0, 85000 gives 85000 and 0 gives null. Is404
            // becomes false when null, and IsInGarage is true only when the source is exactly
            // true, so null gives false.
            return new CarDetailDto
            {
                Feed = response.Feed,
                AutotekaCheckColorResult = response.AutotekaCheckColorResult,
                CarHistory = response.CarHistory ?? Array.Empty<AdvertHistoryDto>(),
                MarketSummary = response.MarketSummary,
                Name = response.Name,
                Mark = response.Mark,
                Model = response.Model,
                Year = response.Year,
                Mileage = response.Mileage == -1 ? 0 : (response.Mileage > 0 ? response.Mileage : null),
                Price = response.Price,
                PreviousPrice = response.PreviousPrice,
                ImvPrice = response.ImvPrice,
                ImvMinPrice = response.ImvMinPrice,
                ImvMaxPrice = response.ImvMaxPrice,
                Generation = response.Generation,
                Modification = response.Modification,
                BodyTypeName = response.BodyTypeName,
                IsBroken = response.IsBroked,
                OwnersCount = response.OwnersCount,
                Pts = response.Pts,
                EngineName = response.EngineName,
                Volume = response.Volume,
                DriveName = response.DriveName,
                IsRight = response.IsRight,
                Transmission = response.Transmission,
                TransmissionName = response.TransmissionName,
                Color = response.Color,
                Description = response.Description,
                ImageUrl = response.ImageUrl,
                PriceType = response.PriceType,
                PriceRanges = response.PriceRanges ?? Array.Empty<ImvPriceRangeResponse>(),
                Settlement = response.Settlement,
                SellerType = response.SellerType,
                HasSellerProfileUrl = response.HasSellerProfileUrl,
                Tags = response.Tags,
                DelayInfo = response.DelayInfo,
                Favorite = response.Favorite?.Map(),
                ExternSource = response.ExternSource,
                Is404 = response.Is404 ?? false,
                Diff = response.Diff,
                ContactTypes = response.ContactTypes.VerifyToArray(),
                IsInGarage = response.IsInGarage is true,
            };
        }

        /// <summary>
        /// The model must not be null. isBlocked comes from the caller, not from the model, and the
        /// external source is converted before the DTO is built.
        /// </summary>
        public static CarModelDto Map(this CarModel model, bool isBlocked = false)
        {
            var externSource = model.ExternSource.GetExternSource();
            // Id falls back to Int32.MinValue when missing, and a blank or whitespace Placeholder
            // becomes null. The two Autoteka codes are converted only when present and otherwise
            // stay null. IsShowroom, IsCurrent, IsExclude and IsRight default to false, while
            // ShowAvgPriceStatistics defaults to true. ImageUrls is null when Images is null;
            // otherwise it holds each image's Url in order.
            return new CarModelDto
            {
                BodyType = model.BodyType,
                Color = model.Color,
                Diff = model.Diff,
                DiffLiteral = model.DiffLiteral,
                DiffRouble = model.DiffRouble,
                DiffRoubleLiteral = model.DiffRoubleLiteral,
                DiffPercent = model.DiffPercent,
                DiffPercentLiteral = model.DiffPercentLiteral,
                HasDouble = model.HasDouble,
                Id = model.Id ?? Int32.MinValue,
                ImagesCount = model.ImagesCount,
                ImageUrl = model.ImageUrl,
                Is404 = model.Is404,
                IsBroked = model.IsBroked,
                IsFakeNumber = model.IsFakeNumber,
                IsPhoneRegion = model.IsPhoneRegion,
                RealUtcTime = model.RealUtcTime,
                Mileage = model.Mileage,
                Name = model.Name,
                OwnersCount = model.OwnersCount,
                PhoneCount = model.PhoneCount,
                PreviousPrice = model.PreviousPrice,
                Price = model.Price,
                RegionId = model.RegionId,
                Settlement = model.Settlement,
                Transmission = model.Transmission,
                Volume = model.Volume,
                Year = model.Year,
                HasRegHistory = model.HasRegHistory,
                MarkId = model.MarkId,
                ModelId = model.ModelId,
                GenerationId = model.GenerationId,
                Engine = model.Engine,
                ModificationId = model.ModificationId,
                Drive = model.Drive,
                AvgPriceType = model.AvgPriceType,
                FavoriteId = model.FavoriteId,
                Favorite = model.Favorite?.Map(),
                PublishDate = model.PublishDate,
                IsShowroom = model.IsShowroom ?? false,
                SellerType = model.SellerType,
                SellerName = model.SellerName,
                Placeholder = string.IsNullOrWhiteSpace(model.Placeholder) ? null : model.Placeholder,
                IsBlocked = isBlocked,
                Clicked = model.Clicked,
                SaleDays = model.SaleDays,
                AutotekaCheckColorResult = model.AutotekaCheckColorResult.HasValue
                    ? model.AutotekaCheckColorResult.Value.ToEnum<AutotekaCheckStatus>()
                    : null,
                AutotekaBuyCheckColorState = model.AutotekaBuyCheckColorState.HasValue
                    ? model.AutotekaBuyCheckColorState.Value.ToEnum<AutotekaCheckStatus>()
                    : null,
                ExternSource = externSource,
                IsCurrent = model.IsCurrent ?? false,
                IsExclude = model.IsExclude ?? false,
                IsRight = model.IsRight ?? false,
                DelayUntil = model.DelayUntil,
                IsDelayed = model.IsDelayed,
                ShowAvgPriceStatistics = model.ShowAvgPriceStatistics ?? true,
                IsDisabledByPromocode = model.IsDisabledByPromocode,
                FilterIds = model.FilterIds,
                ImageUrls = model.Images?.Select(m => m.Url).ToArray(),
                ContactTypes = model.ContactTypes
            };
        }

        public static NewCarsDto Map(this NewCarsResponse model)
        {
            // The ?. short-circuits the whole chain, so a null AdvertCars leaves advCars null
            // without calling Select or VerifyToArray. Each car goes through the CarModel overload
            // with isBlocked left false.
            var advCars = model.AdvertCars?
                .Select(a => a.Map())
                .VerifyToArray();

            // Same pattern for feed updates, each mapped by the AutotekaFeedUpdateModel overload.
            var updates = model.AutotekaFeedUpdates?
                .Select(a => a.Map())
                .VerifyToArray();

            return new NewCarsDto(advCars, updates);
        }

        /// <summary>
        /// Keeps the id and converts the check state to AutotekaCheckStatus through ToEnum.
        /// </summary>
        public static AutotekaFeedUpdateDto Map(this AutotekaFeedUpdateModel model) =>
            new(model.Id, model.AutotekaCheckState.ToEnum<AutotekaCheckStatus>());

        /// <summary>
        /// A plain field-by-field copy with no defaults or null handling, so the model must not be
        /// null.
        /// </summary>
        public static DictionaryItemModelDto Map(this DictionaryItemModel model)
        {
            return new DictionaryItemModelDto()
            {
                BoolValue = model.BoolValue,
                Checked = model.Checked,
                Code = model.Code,
                DateValue = model.DateValue,
                Id = model.Id,
                IntValue = model.IntValue,
                Name = model.Name,
                Value = model.Value
            };
        }

        /// <summary>
        /// Success and Message are always copied. Phone and AdvertUserCallId are filled only when
        /// the call succeeded and Data is present; otherwise they keep the model's defaults.
        /// </summary>
        public static AdvertUserCallModel Map(this Models.RestResponses.BaseResponse<AdvertUserCallResponse> response)
        {
            var result = new AdvertUserCallModel
            {
                Success = response.Success,
                Message = response.Message,
            };
            
            if (!response.Success || response.Data is null)
                return result;

            result.Phone = response.Data.Phone;
            result.AdvertUserCallId = response.Data.AdvertUserCallId;

            return result;
        }
    }
}
