using System.Reactive;
using ReactiveUI;
using Galralio.Core.ViewModels.Base;

namespace Galralio.Core.ViewModels.Purchase
{
    /// <summary>
    /// A purchase page view model (PurchaseBasePageVM).
    /// </summary>
    public interface IPurchaseBasePageVM : IBasePageViewModel
    {
    }

    /// <summary>
    /// A purchase page with discounts (PurchaseWithDiscountsBasePageVM); the page type of
    /// PurchaseWithDiscountsBasePage.
    /// </summary>
    public interface IPurchaseWithDiscountsBasePageVM : IPurchaseBasePageVM
    {
        string CardText { get; }

        bool IsNewCard { get; }
    }

    /// <summary>
    /// A purchase page with a promo code (PurchaseWithPromocodeBasePageVM), as TariffPromoCodeView binds it.
    /// </summary>
    public interface IPurchaseWithPromocodeBasePageVM : IPurchaseWithDiscountsBasePageVM
    {
        string PromoCode { get; }

        bool HasPromoCode { get; }

        bool IsPromoCodeVisible { get; }

        string PromoCodeDescription { get; }

        ReactiveCommand<Unit, Unit> ClearPromoCodeCommand { get; }

        ReactiveCommand<Unit, Unit> SelectPromoCodeCommand { get; }
    }
}
