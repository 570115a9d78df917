namespace Galralio.Core.Resx
{
    /// <summary>
    /// Format strings of the payment pages.
    /// </summary>
    public static class R
    {
        /// <summary>
        /// {0} is the tariff name, {1} the period title.
        /// </summary>
        public const string PaymentViewModel_PurchaseAccountDescription = "Тариф «{0}», {1}";
    }
}
