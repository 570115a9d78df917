/*
 * Converts check-related REST response models into the DTOs the rest of the core uses. It replaces
 * missing strings with empty ones, turns status codes into CheckStatus values and converts backend
 * dates with BackendTimeToLocalTime. Nested mappers call each other: a preview response maps each
 * check info, and each check info maps its preview. Two directions of type conversion are kept
 * apart: the ChecksType values are produced from AutotekaCheckType, and the int path goes back
 * through ChecksType.
 */
using System;
using System.Linq;
using Galralio.Core.Common.Utils;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Check;
using Galralio.Core.Models.RestResponses.Check;

namespace Galralio.Core.Mappers
{
    public static class CheckMapper
    {
        /// <summary>
        /// Any IsInGarage value other than true, including null where the source allows it, becomes
        /// false.
        /// </summary>
        public static CheckCommonDto Map(this CheckCommonModel model)
        {
            return new CheckCommonDto
            {
                Id = model.Id,
                Number = model.Number,
                Date = model.Date,
                Title = model.Title ?? string.Empty,
                Type = model.Type,
                StateCode = model.StateCode.ToCheckStatus(),
                ImageUrl = model.ImageUrl ?? string.Empty,
                IsInGarage = model.IsInGarage == true
            };
        }

        /// <summary>
        /// Builds Title from the trimmed Model and Year, e.g. Model " Focus " with Year 2015 gives
        /// "Focus, 2015". Model must be non-null because Trim is called on it. Type is always set
        /// to ChecksType.Galralio whatever the source says.
        /// </summary>
        public static CheckCommonDto Map(this GalralioCheckModel model)
        {
            return new CheckCommonDto
            {
                Id = model.Id,
                Number = model.Number,
                Date = model.Date,
                Title = $"{model.Model.Trim()}, {model.Year}",
                Type = ChecksType.Galralio,
                StateCode = model.StateCode.ToCheckStatus(),
                IsInGarage = model.IsInGarage == true
            };
        }

        public static ChecksType Map(this AutotekaCheckType model)
        {
            return model switch
            {
                AutotekaCheckType.Lite => ChecksType.AutotekaLite,
                AutotekaCheckType.Full => ChecksType.Autoteka,
                _ => throw new NotSupportedException(model.ToString()),
            };
        }

        /// <summary>
        /// The int is cast to ChecksType first, so only the two Autoteka members map. Any other
        /// value throws NotSupportedException: a defined member such as Galralio puts its name in
        /// the message, and a number matching no member puts the number itself.
        /// </summary>
        public static AutotekaCheckType MapToAutotekaCheckType(this int model)
        {
            return ((ChecksType)model) switch
            {
                ChecksType.Autoteka => AutotekaCheckType.Full,
                ChecksType.AutotekaLite => AutotekaCheckType.Lite,
                var value => throw new NotSupportedException(value.ToString()),
            };
        }

        /// <summary>
        /// A null model is allowed and yields a DTO with only Status set to Undefined and all other
        /// fields left at their defaults.
        /// </summary>
        public static AutotekaCheckPreviewDto Map(this AutotekaPreviewInfo model)
        {
            var result = new AutotekaCheckPreviewDto { Status = CheckStatus.Undefined };

            if (model != null)
            {
                result.Data = model.Data;
                result.PreviewId = model.PreviewId;
                result.RegNumber = model.RegNumber ?? string.Empty;
                result.Status = model.Status.ToCheckStatus();
                // If the backend date is missing, the current device time is used instead, so
                // LocalPreviewDate is never left at its default for a non-null model.
                result.LocalPreviewDate = model.DateInMoscowTime?.BackendTimeToLocalTime() ?? DateTime.Now;
                result.Data = model.Data;
                result.Vin = model.Vin;
            }

            return result;
        }

        public static AutotekaCheckInfoDto Map(this AutotekaCheckInfo model)
        {
            // CheckType goes through the int mapping, so a Type that is not one of the two
            // Autoteka kinds throws here. Preview may be null, because the preview mapper handles
            // null.
            return new AutotekaCheckInfoDto
            {
                CheckType = model.Type.MapToAutotekaCheckType(),
                FreeCheckCount = model.FreeCheckCount,
                CheckCount = model.CheckCount,
                IsNewCheck = model.IsNewCheck,
                Preview = model.Preview.Map(),
                Price = model.Price,
                CheckId = model.CheckId
            };
        }

        public static AutotekaPreviewDto Map(this AutotekaPreviewResponse model)
        {
            return new AutotekaPreviewDto
            {
                CheckPreviews = model.CheckInfos?.Select(o => o.Map()) ?? Enumerable.Empty<AutotekaCheckInfoDto>(),
                Balance = (int?)model.Balance,
                HasAutotekaProfile = model.HasAutotekaProfile.GetValueOrDefault(),
                OnFullCycle = model.OnFullCycle.GetValueOrDefault()
            };
        }

        /// <summary>
        /// Returns null for a null model instead of an empty page, so callers must check the
        /// result.
        /// </summary>
        public static AutotekaStartPageDto Map(this AutotekaStartPageModel model)
        {
            if (model == null)
            {
                return null;
            }

            return new AutotekaStartPageDto
            {
                LiteReportUrl = model.LiteReportUrl,
                FullReportUrl = model.FullReportUrl,
                History = model.Items?.Select(o => o.Map()) ?? Enumerable.Empty<AutotekaHistoryItemDto>()
            };
        }

        public static AutotekaHistoryItemDto Map(this AutotekaHistoryModelItem model)
        {
            return new AutotekaHistoryItemDto
            {
                Vin = model.Vin ?? string.Empty,
                Model = model.Model ?? string.Empty,
                Year = model.Year ?? 0,
                Volume = model.Volume ?? string.Empty,
                Power = model.Power ?? string.Empty,
                EngineType = model.EngineType ?? string.Empty,
                Engine = model.Engine ?? string.Empty,
                Color = model.Color ?? string.Empty,
                Sources = model.Sources ?? string.Empty,
                Number = model.Number ?? model.Vin ?? string.Empty,
                Id = model.Id ?? 0,
                LocalCheckDate = model.DateInMoscowTime.BackendTimeToLocalTime(),
                Share = model.Share,
                Status = model.StateCode.ToCheckStatus(),
                PdfLink = model.PdfLink,
                WebLink = model.WebLink,
                CheckType = model.CheckType.MapToAutotekaCheckType(),
                ImageUrl = model.ImageUrl,
                IsInGarage = model.IsInGarage ?? false
            };
        }

        /// <summary>
        /// A null item yields an empty DTO, so a feed with null entries still maps without failing.
        /// </summary>
        public static AutotekaFeedItemDto Map(this AutotekaFeedItem model)
        {
            AutotekaFeedItemDto result = new AutotekaFeedItemDto();

            if (model != null)
            {
                // Color stays null when the source color is null; otherwise the string is
                // converted to AutotekaCheckStatus through ToEnum.
                result.Color = model.Color?.ToEnum<AutotekaCheckStatus>();
                result.Text = model.Text ?? string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Returns null for a null response.
        /// </summary>
        public static AutotekaFeedDto Map(this GetAutotekaFeedResponse model)
        {
            if (model == null)
            {
                return null;
            }

            return new AutotekaFeedDto
            {
                Id = model.Id,
                IsLocked = model.IsLocked,
                Items = model.Items?.Select(o => o.Map()).ToList() ?? Enumerable.Empty<AutotekaFeedItemDto>(),
                CreateDateInLocalTime = model.CreateDate,
                UpdateDateInLocalTime = model.UpdateDate,
                MinutesToLoadReport = model.MinutesToLoadReport ?? 30,
                MinutesToLoadReportText = model.MinutesToLoadReportText
            };
        }
    }
}
