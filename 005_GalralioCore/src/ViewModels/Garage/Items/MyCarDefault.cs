/*
 * Holds a car deal's details as plain data. Names, phones, prices and dates are kept as
 * preformatted strings. Photos and documents are observable collections so bound lists react when
 * items are added or removed. It has no behavior of its own.
 */
using System.Collections.ObjectModel;
using Galralio.Core.ViewModels.Common;

namespace Galralio.Core.ViewModels.Garage.Items
{
    public class MyCarDefault
    {
        public string Comment { get; set; }
        public string SellerName { get; set; }
        public string BuyerName { get; set; }
        public string PurchasePriceEntity { get; set; }
        public string SellPriceEntity { get; set; }
        public string PurchaseDateString { get; set; }
        public string SellDateString { get; set; }
        public string SellerPhoneEntity { get; set; }
        public string BuyerPhoneEntity { get; set; }
        public string EstimatedSalePriceEntity { get; set; }
        public ObservableCollection<PhotoItemVm> Photos { get; set; }
        public ObservableCollection<DocumentItemVm> Documents { get; set; }
    }
}
