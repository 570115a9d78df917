namespace Galralio.Core.ViewModels.Purchase
{
    public abstract partial class PurchaseWithPromocodeBasePageVM<T>
    {
        /// <summary>
        /// Shows the selected promo code: its code in PromoCode (which recomputes the price) and its
        /// short description; without one the placeholder comes back.
        /// </summary>
        protected virtual void UpdatePromoCodeDescription()
        {
            var promoCode = SelectedPromoCode;
            IsPromoCodeVisible = true;
            HasPromoCode = promoCode != null;
            PromoCode = promoCode?.PromoCode ?? "Промокод";
            PromoCodeDescription = promoCode?.ShortDescription ?? promoCode?.Description;
        }
    }
}
