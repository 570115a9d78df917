/*
 * Holds the string identifiers that UI elements are tagged with so automated tests can find them,
 * grouped into advert cells, the car card, images, buttons, the image list and fast filters.
 */
namespace Galralio.Core.Resources
{
    /// <summary>
    /// Being const, each value is copied into every compiled caller, so a change reaches both the
    /// views that set it and the tests that search for it only after both are rebuilt; two
    /// constants with one value would make their elements indistinguishable.
    /// </summary>
    public static class AutomationResourceString
    {
        #region Карточки
        /// <summary>
        /// Separate values for the small and the big advert cell let a lookup tell the two layouts
        /// apart.
        /// </summary>
        public const string CarAdvertSmallViewCellId = "CarAdvertSmallViewCell";
        public const string CarAdvertBigViewCellId = "CarAdvertBigViewCell";
        #endregion

        #region Карточка автомобиля
        /// <summary>
        /// From here each value is the constant's name without the trailing Id, e.g. TitleLabelId
        /// holds TitleLabel.
        /// </summary>
        public const string DuplicateImageViewId = "DuplicateImageView";
        public const string TitleLabelId = "TitleLabel";
        public const string CommonInfoLabelId = "CommonInfoLabel";
        public const string PriceLabelId = "PriceLabel";
        public const string PriceDiffImageViewId = "PriceDiffImageView";
        public const string PriceDiffLabelId = "PriceDiffLabel";
        public const string OwnersLabelId = "OwnersLabel";
        public const string OwnersCardId = "OwnersCard";
        public const string DateLabelId = "DateLabel";
        public const string LocationLabelId = "LocationLabel";
        public const string SellerImageViewId = "SellerImageView";
        public const string SaleDaysLabelId = "SaleDaysLabel";
        public const string AutotekaColorImageViewId = "AutotekaColorImageView";
        public const string BeforePublishingViewId = "BeforePublishingView";
        public const string BeforePublishingLabelId = "BeforePublishingLabel";
        public const string DamagedLabelId = "DamagedLabel";
        public const string DamagedViewId = "DamagedView";
        public const string BlockedViewId = "BlockedView";
        public const string BlockedLabelId = "BlockedLabel";
        #endregion

        #region Изображения
        public const string PhotoImageViewId = "PhotoImageView";
        public const string BlockedImageViewId = "BlockedImageView";
        public const string FavoriteTriangleImageViewId = "FavoriteTriangleImageView";
        public const string CheckBoxViewId = "CheckBoxView";
        #endregion

        #region Кнопки 
        /// <summary>
        /// This group uses a short btn or lbl prefix instead, e.g. CallButtonId holds btnCall, so
        /// lookups must use the exact values, not the constant names.
        /// </summary>
        public const string FavoritesButtonId = "btnFavorite";
        public const string CallButtonId = "btnCall";
        public const string ChatButtonId = "btnChat";
        public const string PriceChangedLabelId = "lblPriceChanged";
        #endregion

        #region Контейнер картинок
        /// <summary>
        /// Unlike the other values, this one itself ends in Id.
        /// </summary>
        public const string ImagesRecyclerViewId = "imgRecyclerViewId";
        #endregion

        #region Быстрые фильтры
        // Вся лента
        public const string FastFilterRegionId = "btnFastFilterRegion";
        /// <summary>
        /// Each value is btnFastFilter followed by the filter name, e.g. FastFilterYearId holds
        /// btnFastFilterYear.
        /// </summary>
        public const string FastFilterPriceId = "btnFastFilterPrice";
        public const string FastFilterMarkId = "btnFastFilterMark";
        public const string FastFilterModelId = "btnFastFilterModel";
        public const string FastFilterGenerationId = "btnFastFilterGeneration";
        public const string FastFilterSellerTypeId = "btnFastFilterSellerType";
        public const string FastFilterCountryId = "btnFastFilterCountry";
        public const string FastFilterYearId = "btnFastFilterYear";
        public const string FastFilterCarStateId = "btnFastFilterCarState";

        // Лента Galralio
        public const string FastFilterAutotekaId = "btnFastFilterAutoteka";
        /// <summary>
        /// These three filters belong to the Galralio feed only, so tests on the general feed will
        /// not find them.
        /// </summary>
        public const string FastFilterLowerThanEstimationId = "btnFastFilterLowerThanEstimation";
        public const string FastFilterAllId = "btnFastFilterAll";
        #endregion
    }
}
