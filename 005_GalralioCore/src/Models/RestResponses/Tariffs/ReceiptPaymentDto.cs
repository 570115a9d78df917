/*
 * Receipt payment body with receipt data, last-payment receipt data, a phone number and an
 * optional tariff id.
 */
namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public class ReceiptPaymentDto
    {
        public ReceiptPaymentDto(string receiptData, string lastPaymentReceiptData, string phone)
        {
            ReceiptData = receiptData;
            Phone = phone;
            LastPaymentReceiptData = lastPaymentReceiptData;
        }

        public string ReceiptData { get; set; }

        public string LastPaymentReceiptData { get; set; }

        /// <summary>
        /// TarifId is not a constructor parameter and stays null unless set.
        /// </summary>
        public int? TarifId { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// Source has no setter and is "ios" for every instance.
        /// </summary>
        public string Source { get; } = "ios";
    }
}
