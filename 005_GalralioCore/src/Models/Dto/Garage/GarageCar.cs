using System;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Check;

namespace Galralio.Core.Models.Dto.Garage
{
    /// <summary>
    /// Class describing a car item in the car collection within the garage.
    /// There is a flat list of properties instead of <see cref="Advert.CarBaseDetailDto"/>
    /// due to internal server logic.
    /// </summary>
    public class GarageCar : ICharacteristicsContainer
    {
        /// <summary>
        /// Car identifier in the garage.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Related advert identifier.
        /// </summary>
        public int? AdvertCarId { get; set; }

        /// <summary>
        /// Related check identifier.
        /// </summary>
        public int? CheckId { get; set; }

        /// <summary>
        /// Related image gallery identifier.
        /// </summary>
        public int? ImageGalleryId { get; set; }

        /// <summary>
        /// Related file gallery identifier.
        /// </summary>
        public int? FileGalleryId { get; set; }

        /// <summary>
        /// Brand name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Year.
        /// </summary>
        public int? Year { get; set; }

        /// <summary>
        /// Transmission type identifier.
        /// </summary>
        public int? Transmission { get; set; }

        /// <summary>
        /// Transmission type name.
        /// </summary>
        public string TransmissionName { get; set; }

        /// <summary>
        /// Engine volume.
        /// </summary>
        public decimal? Volume { get; set; }

        /// <summary>
        /// Mileage.
        /// </summary>
        public int? Mileage { get; set; }

        /// <summary>
        /// Generation.
        /// </summary>
        public string Generation { get; set; }

        /// <summary>
        /// The user's message for the current item in the garage.
        /// </summary>
        public string Notification { get; set; }

        /// <summary>
        /// Body type identifier.
        /// </summary>
        public int? BodyType { get; set; }

        /// <summary>
        /// Body type name.
        /// </summary>
        public string BodyTypeName { get; set; }

        /// <summary>
        /// Number of owners.
        /// </summary>
        public string OwnersCount { get; set; }

        /// <summary>
        /// Engine type identifier.
        /// </summary>
        public int? Engine { get; set; }

        /// <summary>
        /// Engine type name.
        /// </summary>
        public string EngineName { get; set; }

        /// <summary>
        /// Drive type name.
        /// </summary>
        public string DriveName { get; set; }

        /// <summary>
        /// Color name.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Thumbnail image.
        /// </summary>
        public string ImageUrl { get; set; }
        
        /// <summary>
        /// Right drive flag (true = right hand car).
        /// </summary>
        public bool? IsRight { get; set; }

        /// <summary>
        /// Condition flag (true = crashed).
        /// </summary>
        public bool? IsBroken { get; set; }

        /// <summary>
        /// Comment.
        /// </summary>
        public string Comment { get; set; }
        
        /// <summary>
        /// Car sale date.
        /// </summary>
        public DateTimeOffset? SaleDate { get; set; }
        
        /// <summary>
        /// Car sale price.
        /// </summary>
        public int? SalePrice { get; set; }
        
        /// <summary>
        /// Buyer's name.
        /// </summary>
        public string BuyerName { get; set; }
        
        /// <summary>
        /// Buyer's phone number.
        /// </summary>
        public string BuyerPhone { get; set; }
        
        /// <summary>
        /// Profit amount when selling the car.
        /// </summary>
        public int? ProfitAmount { get; set; }
        
        /// <summary>
        /// Car add date to the garage.
        /// </summary>
        public DateTimeOffset? CreateDate { get; set; }

        /// <summary>
        /// Autoteka check feed information for the car.
        /// </summary>
        public AutotekaFeedDto Feed { get; set; }

        /// <summary>
        /// Autoteka check status for the car.
        /// </summary>
        public AutotekaCheckStatus? AutotekaCheckColorResult { get; set; }

        /// <summary>
        /// Model modification.
        /// </summary>
        public string Modification { get; set; }

        /// <summary>
        /// Expense information
        /// </summary>
        public ExpensesContainer Expenses { get; set; }
        
        /// <summary>
        /// Purchase details
        /// </summary>
        public PurchaseDetailsContainer PurchaseDetails { get; set; }
        
        /// <summary>
        /// Calculated estimated profit
        /// </summary>
        public int? EstimatedProfitAmount { get; set; }
        
        /// <summary>
        /// Days on sale
        /// </summary>
        public int? DaysOnSale { get; set; }
        
        /// <summary>
        /// Car brand identifier (taken from the advert car, if AdvertCarId is present).
        /// </summary>
        public int? MarkId { get; set; }
        
        /// <summary>
        /// Car model identifier (taken from the advert car, if AdvertCarId is present).
        /// </summary>
        public int? ModelId { get; set; }
        
        /// <summary>
        /// Car generation identifier (taken from the advert car, if AdvertCarId is present).
        /// </summary>
        public int? GenerationId { get; set; }
        
        /// <summary>
        /// Car modification power (taken from the advert car, if AdvertCarId is present).
        /// </summary>
        public int? Power { get; set; }
    }
}
