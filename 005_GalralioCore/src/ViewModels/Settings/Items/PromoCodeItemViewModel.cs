/*
 * Wraps a promo code as a selectable list item and precomputes its discount and expiry texts.
 */
using System;
using System.Threading.Tasks;
using Galralio.Core.Models.RestResponses.PromoCodes;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Settings.Items;

public class PromoCodeItemViewModel : SelectableItemVm<PromoCodeModel>
{
    public PromoCodeItemViewModel(PromoCodeModel item, Func<SelectableItemVm<PromoCodeModel>, Task> func = null) :
        base(item, item.Name, func, true)
    {
        DiscountAndDate = $"{item.Discount}% до {item.EndDateTime:dd.MM}";

        // An end time of exactly midnight shows only the date. An end time of 23:59 also shows the
        // time. A null end date fails the comparison and uses the second format, leaving the date
        // empty.
        ActiveToText = item.EndDateTime?.TimeOfDay == TimeSpan.Zero
            ? $"Активен до {item.EndDateTime:dd.MM.yy}"
            : $"Активен до {item.EndDateTime:HH:mm dd.MM.yy}";
    }

    public string DiscountAndDate { get; }
    public string ActiveToText { get; }
    public string FullDescription => Item.Description;
    public string ShortDescription => Item.ShortDescription;

    /// <summary>
    /// Only a discount of exactly 100 counts as free.
    /// </summary>
    public bool IsFree => Item.Discount == 100;
}
