/*
 * Maps favorite adverts, favorite filters and favorite list responses between REST and DTO shapes.
 * The list mapper normalizes missing message texts to empty strings. It converts each car through
 * the search car mapper with false as its argument, and it guarantees a non-null Items array.
 */
using System;
using System.Linq;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Models.RestRequests.Favorite;
using Galralio.Core.Models.RestResponses.Favorite;
using Galralio.Core.Extensions;

namespace Galralio.Core.Mappers
{
    public static class FavoriteMapper
    {
        /// <summary>
        /// A field-by-field copy with no null handling. Nested objects such as MerchantCardDto and
        /// CalendarEventDto are assigned by reference.
        /// </summary>
        public static AdvertFavoriteModelDto Map(this AdvertFavoriteModel model)
        {
            return new AdvertFavoriteModelDto
            {
                Id = model.Id,
                AdvertId = model.AdvertId,
                UserId = model.UserId,
                UserName = model.UserName,
                Status = model.Status,
                Comment = model.Comment,
                NotifyAtDate = model.NotifyAtDate,
                NotifyDate = model.NotifyDate,
                NotifyAtChangePrice = model.NotifyAtChangePrice,
                MerchantCardDto = model.MerchantCardDto,
                CalendarEventDto = model.CalendarEventDto,
                IsBought = model.IsBought,
                CreateDate = model.CreateDate,
                UserEmail = model.UserEmail,
                ReasonRejection = model.ReasonRejection,
                RedemptionPrice = model.RedemptionPrice,
                StatusType = model.StatusType,
                NotifychangePriceGreater = model.NotifychangePriceGreater,
                StatusName = model.StatusName
            };
        }

        /// <summary>
        /// Goes the other way, from DTO to request filter, for sending to the backend.
        /// </summary>
        public static FavoriteFilter Map(this FavoriteFilterDto model)
        {
            return new FavoriteFilter
            {
                Sort = model.Sort,
                Statuses = model.Statuses,
                DateFrom = model.DateFrom,
                DateTo = model.DateTo,
                CanAddInGarage = model.CanAddInGarage
            };
        }

        public static GetFavoritesModel Map(this GetFavoritesResponse model)
        {
            return new GetFavoritesModel
            {
                MessageTitle = model.MessageTitle ?? string.Empty,
                MessageBody = model.MessageBody ?? string.Empty,
                ButtonText = model.ButtonText ?? string.Empty,
                ButtonLink = model.ButtonLink ?? string.Empty,
                TotalCount = model.TotalCount,
                Items = model.Items?.Select(o => o.Map(false)).VerifyToArray() ?? Array.Empty<CarModelDto>()
            };
        }
    }
}
