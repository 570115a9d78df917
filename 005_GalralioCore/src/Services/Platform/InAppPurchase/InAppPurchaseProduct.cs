/*
 * Immutable description of a store product: its name, description, identifier, optional localized
 * price and currency code and symbol.
 */
namespace Galralio.Core.Services.Platform.InAppPurchase
{
    public class InAppPurchaseProduct
    {
        public InAppPurchaseProduct(string name, string description, string productId, decimal? localizedPrice, string currencyCode, string currencySymbol)
        {
            Name = name;
            Description = description;
            ProductId = productId;
            LocalizedPrice = localizedPrice;
            CurrencyCode = currencyCode;
            CurrencySymbol = currencySymbol;
        }
        
        public string Name { get; }

        public string Description { get; }

        public string ProductId { get; }

        public decimal? LocalizedPrice { get; }
        
        /// <summary>
        /// Joins price and symbol with a space, e.g. price 99.00 and symbol $ give "99.00 $"; a
        /// null price leaves only a leading space and the symbol.
        /// </summary>
        public string LocalizedPriceStr => $"{LocalizedPrice} {CurrencySymbol}";

        public string CurrencyCode { get; }

        public string CurrencySymbol { get; }
    }
}
