/*
 * A selectable list item that wraps a SubscriptionDto and carries the price and layout choices for
 * one payment option. Apart from PriceStr, the constructor copies each argument into the property
 * of the same name. PriceStr is the formatted price, with no currency symbol and no sign.
 */
using Galralio.Core.Common;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;
using Galralio.Core.Models.Dto.Subscription;
using Galralio.Core.ViewModels.Common;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Subscriptions.Items;

public class PaymentItemViewModel : SelectableItemVm<SubscriptionDto>
{
    /// <summary>
    /// Only model and price are required. The item id, group and tariff type default to null and
    /// are stored for callers that need to tell items apart.
    /// </summary>
    public PaymentItemViewModel(SubscriptionDto model,
        int? price,
        string period = null,
        string discount = null,
        bool isFullPriceVisible = true,
        bool isDiscountVisible = false,
        string priceDescription = null,
        string priceTitle = null,
        bool isRightSidePrice = false,
        int? itemId = null,
        TariffGroupTypeEnum? group = null,
        TariffTypeEnum? tariffType = null)
        : base(model)
    {
        Price = price;
        // PriceStr is worked out once, here, so setting Price later leaves PriceStr unchanged.
        PriceStr = price.ToPrice(addCurrencySymbol: false, sign: SignOptions.None);
        Period = period;
        Discount = discount;
        IsFullPriceVisible = isFullPriceVisible;
        IsDiscountVisible = isDiscountVisible;
        PriceDescription = priceDescription;
        PriceTitle = priceTitle;
        IsRightSidePrice = isRightSidePrice;
        ItemId = itemId;
        Group = group;
        TariffType = tariffType;
    }

    public int? Price { get; set; }

    public string PriceStr { get; set; }

    public string Period { get; set; }

    public string Discount { get; set; }

    public bool IsFullPriceVisible { get; set; }

    public bool IsDiscountVisible { get; set; }

    public string PriceDescription { get; set; }

    public string PriceTitle { get; set; }

    public bool IsRightSidePrice { get; set; }

    public int? ItemId { get; set; }

    public TariffGroupTypeEnum? Group { get; set; }

    public TariffTypeEnum? TariffType { get; set; }
}
