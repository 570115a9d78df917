/*
 * Purchase details form. The prices and seller phone are read-only TextInputEntity inputs, while
 * the purchase date and seller name are settable values.
 */
using System;
using Galralio.Core.Common.Inputs;

namespace Galralio.Core.ViewModels.Garage
{
    public interface IPurchaseDetailsView
    {
        TextInputEntity PurchasePriceEntity { get; }
        TextInputEntity EstimatedSalePriceEntity { get; }
        DateTimeOffset? PurchaseDate { get; set; }
        string SellerName { get; set; }
        TextInputEntity SellerPhoneEntity { get; }
    }
}
