using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Favorite;
using Galralio.Core.Models.Dto.PostponedPublication;
using Galralio.Core.Models.RestResponses.Advert;

namespace Galralio.Core.Models.Dto.Advert
{
    /// <summary>
    /// Dto basic information about the advert car.
    /// </summary>
    public class CarBaseDetailDto : ICharacteristicsContainer
    {
        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Brand.
        /// </summary>
        public string Mark { get; set; }

        /// <summary>
        /// Model.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Year.
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Mileage.
        /// </summary>
        public int? Mileage { get; set; }

        /// <summary>
        /// Price.
        /// </summary>
        public int? Price { get; set; }

        /// <summary>
        /// Previous price.
        /// </summary>
        public int? PreviousPrice { get; set; }

        /// <summary>
        /// IMV price.
        /// </summary>
        public int? ImvPrice { get; set; }

        /// <summary>
        /// IMV minimum price.
        /// </summary>
        public int? ImvMinPrice { get; set; }
        
        /// <summary>
        /// IMV maximum price.
        /// </summary>
        public int? ImvMaxPrice { get; set; }
        
        /// <summary>
        /// Generation.
        /// </summary>
        public string Generation { get; set; }

        /// <summary>
        /// Modification.
        /// </summary>
        public string Modification { get; set; }

        /// <summary>
        /// Body name.
        /// </summary>
        public string BodyTypeName { get; set; }

        /// <summary>
        /// Is the car broken.
        /// </summary>
        public bool? IsBroken { get; set; }

        /// <summary>
        /// Number of owners.
        /// </summary>
        public string OwnersCount { get; set; }

        /// <summary>
        /// PTS.
        /// </summary>
        public string Pts { get; set; }

        /// <summary>
        /// Engine name.
        /// </summary>
        public string EngineName { get; set; }

        /// <summary>
        /// Power.
        /// </summary>
        public int? Power { get; set; }

        /// <summary>
        /// Volume.
        /// </summary>
        public decimal? Volume { get; set; }
        
        /// <summary>
        /// Drive name.
        /// </summary>
        public string DriveName { get; set; }

        /// <summary>
        /// IsRight.
        /// </summary>
        public bool? IsRight { get; set; }

        /// <summary>
        /// Transmission type identifier.
        /// </summary>
        public int? Transmission { get; set; }

        /// <summary>
        /// Transmission type name.
        /// </summary>
        public string TransmissionName { get; set; }

        /// <summary>
        /// Color name.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Image url.
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Price comparison result (IMV).
        /// This is the real comparison result.
        /// </summary>
        public ImvPriceTypes? PriceType { get; set; }

        /// <summary>
        /// City.
        /// </summary>
        public string Settlement { get; set; }

        /// <summary>
        /// Address.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Metro.
        /// </summary>
        public string Metro { get; set; }

        /// <summary>
        /// Seller type.
        /// </summary>
        public byte? SellerType { get; set; }
        
        /// <summary>
        /// The flag of presence of the URL address of the seller's profile.
        /// </summary>
        public bool? HasSellerProfileUrl { get; set; }
        
        /// <summary>
        /// Advert tags in the advert cloud.
        /// </summary>
        public int[] Tags { get; set; }
        
        /// <summary>
        /// Advert in the pending publication status.
        /// </summary>
        public CarDelayModelDto DelayInfo { get; set; }
        
        /// <summary>
        /// Advert info in favorites
        /// </summary>
        public AdvertFavoriteModelDto Favorite { get; set; }

        /// <summary>
        /// Advert's extern source
        /// </summary>
        public int? ExternSource { get; set; }

        /// <summary>
        /// Advert has been not found on Dorvira and other sources.
        /// </summary>
        public bool Is404 { get; set; }
        
        /// <summary>
        /// Price percentage diff.
        /// </summary>
        public int? Diff { get; set; }
        
        /// <summary>
        /// Advert already added in the garage.
        /// </summary>
        public bool IsInGarage { get; set; }

        /// <summary>
        /// IMV price range by states.
        /// </summary>
        public ImvPriceRangeResponse[] PriceRanges { get; set; } = System.Array.Empty<ImvPriceRangeResponse>();
    }
}
