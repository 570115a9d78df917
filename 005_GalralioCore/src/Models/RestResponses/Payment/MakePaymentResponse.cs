using Galralio.Core.Enums;
using Galralio.Core.Extensions;

namespace Galralio.Core.Models.RestResponses.Payment
{
    /// <summary>
    /// Базовый ответ от апи после создания платежа.
    /// </summary>
    public abstract class MakePaymentResponse
    {
        /// <summary>
        /// Идентификатор созданного платежа.
        /// Необходимо для последующего обновления статуса.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Тип созданного платежа.
        /// </summary>
        public PaymentMethodEnum Type { get; set; }

        /// <summary>
        /// Успешность оплаты.
        /// </summary>
        public bool WasSuccessfullyPaid { get; set; }

        /// <summary>
        /// Whether the response carries usable data for its payment type.
        /// </summary>
        public abstract bool HasData { get; }
    }

    /// <summary>
    /// Binds the data type to the payment type.
    /// </summary>
    public abstract class MakePaymentResponse<T> : MakePaymentResponse
        where T : IWebViewPayment
    {
        public T Data { get; set; }
    }

    /// <summary>
    /// Ответ от апи после создания платежа типа WebView.
    /// </summary>
    public class MakeWebViewPaymentResponse : MakePaymentResponse<WebViewPaymentData>
    {
        /// <summary>
        /// True only when Data and its Url exist and Url passes IsUrl; a null Data gives false.
        /// </summary>
        public override bool HasData => Data?.Url.IsUrl() == true;
    }

    /// <summary>
    /// Ответ от апи после создания платежа типа банковской платежной карты.
    /// </summary>
    public class MakeBankCardPaymentResponse : MakePaymentResponse<BankCardPaymentData>
    {
        /// <summary>
        /// True only when Data is non-null and InvoiceId is above zero; zero counts as missing.
        /// </summary>
        public override bool HasData => Data?.InvoiceId > 0;
    }
}
