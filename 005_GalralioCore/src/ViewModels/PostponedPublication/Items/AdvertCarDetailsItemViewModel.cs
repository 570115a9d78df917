using System.Linq;
using Galralio.Core.Common.Utils;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Advert;
using Galralio.Core.ViewModels.Base.Items;
using Galralio.Core.ViewModels.Search.Items;

namespace Galralio.Core.ViewModels.PostponedPublication.Items
{
    /// <summary>
    /// The loaded advert shown on the advert page: its name, price, price change and characteristics.
    /// </summary>
    public class AdvertCarDetailsItemViewModel : BaseItemViewModel
    {
        public AdvertCarDetailsItemViewModel(CarDetailDto carDetail)
        {
            CarDetail = carDetail;
        }

        public CarDetailDto CarDetail { get; }

        public string DisplayNameWithYear =>
            string.Join(", ", new[] { CarDetail?.Name, CarDetail?.Year > 0 ? CarDetail.Year.ToString() : null }
                .Where(part => !string.IsNullOrEmpty(part)));

        public string AdSubtitle =>
            string.Join(" · ", new[] { CarDetail?.Settlement, CarDetail?.Metro }
                .Where(part => !string.IsNullOrEmpty(part)));

        public string Price => CarDetail?.Price.ToPrice();

        /// <summary>
        /// Current price minus the previous one; null when either is unknown.
        /// </summary>
        public int? PriceDiff => CarDetail?.Price is { } price && CarDetail.PreviousPrice is { } previous
            ? price - previous
            : null;

        public bool IsProfileVisible => CarDetail?.HasSellerProfileUrl == true;

        /// <summary>
        /// The advert's characteristics that the server sent (mileage, body, gearbox, colour, ...),
        /// one caption and value row each.
        /// </summary>
        public TitleVisibleValueItemViewModel[] Characteristics => ConstUtils.PrepareCharacteristics(CarDetail, out _)
            .Select(item => new TitleVisibleValueItemViewModel(item.Text, item.Value))
            .ToArray();
    }
}
