/*
 * Converts a garage car response into the GarageCar model. Expenses and purchase details are
 * grouped into their own containers, cost categories are ordered, and the volume string is parsed
 * into a decimal.
 */
using System;
using System.Linq;
using System.Globalization;
using Galralio.Core.Models.Dto.Garage;
using Galralio.Core.Models.RestResponses.Garage;

namespace Galralio.Core.Mappers
{
    public static class GarageMapper
    {
        /// <summary>
        /// Returns null for a null response.
        /// </summary>
        public static GarageCar Map(this GarageCarGetDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            // Cost categories are sorted by Sort. OrderBy is stable, so categories with equal Sort
            // keep the order in which the dictionary enumerates them. A null AllCosts ends up as
            // an empty array below.
            var orderedCosts = dto.AllCosts?.Values.OrderBy(a => a.Sort);
            // The string is parsed with the invariant culture and NumberStyles.Any, where "." is
            // the decimal point and "," a thousands separator. So "1.6" gives 1.6, "1,6" gives 16,
            // and null or "abc" fails.
            var validVolume = decimal.TryParse(dto.Volume, NumberStyles.Any, CultureInfo.InvariantCulture, out var convertedVolume);
            var additionalCosts = dto.AdditionalCosts;
            var expenses = new ExpensesContainer
            {
                AdditionalCosts = additionalCosts,
                AllCosts = orderedCosts?.ToArray() ?? Array.Empty<GarageCarCategoryResponseDto>()
            };

            var purchaseDetails = new PurchaseDetailsContainer
            {
                PurchaseDate = dto.PurchaseDate,
                PurchasePrice = dto.PurchasePrice,
                SellerName = dto.SellerName,
                SellerPhone = dto.SellerPhone,
                EstimatedSalePrice = dto.EstimatedSalePrice
            };

            var car = new GarageCar
            {
                Id = dto.Id,
                AdvertCarId = dto.AdvertCarId,
                CheckId = dto.CheckId,
                ImageGalleryId = dto.ImageGalleryId,
                FileGalleryId = dto.FileGalleryId,
                Name = dto.Name,
                Year = dto.Year,
                Transmission = dto.Transmission,
                TransmissionName = dto.TransmissionName,
                Volume = validVolume ? convertedVolume : null,
                Mileage = dto.Mileage,
                Generation = dto.Generation,
                Notification = dto.Notification,
                BodyType = dto.BodyType,
                BodyTypeName = dto.BodyTypeName,
                OwnersCount = dto.OwnersCount,
                Engine = dto.Engine,
                EngineName = dto.EngineName,
                DriveName = dto.DriveName,
                Color = dto.Color,
                ImageUrl = dto.ImageUrl,
                IsRight = dto.IsRight,
                IsBroken = dto.IsBroked,
                Comment = dto.Comment,
                SaleDate = dto.SaleDate,
                SalePrice = dto.SalePrice,
                BuyerName = dto.BuyerName,
                BuyerPhone = dto.BuyerPhone,
                ProfitAmount = dto.ProfitAmount,
                CreateDate = dto.CreateDate,
                Feed = dto.Feed,
                AutotekaCheckColorResult = dto.AutotekaCheckColorResult,
                Expenses = expenses,
                PurchaseDetails = purchaseDetails,
                EstimatedProfitAmount = dto.EstimatedProfitAmount,
                DaysOnSale = dto.DaysOnSale,
                MarkId = dto.MarkId,
                ModelId = dto.ModelId,
                GenerationId = dto.GenerationId,
                Power = dto.Power
            };

            return car;
        }
    }
}
