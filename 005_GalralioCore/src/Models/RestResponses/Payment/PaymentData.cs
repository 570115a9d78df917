/*
 * One payment record with state, type, pay type, amounts and a description. CreateDate stays a raw
 * string, and Data is a free-form dictionary of extra values.
 */
using System.Collections.Generic;
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Payment
{
    public class PaymentData
    {
        public int Id { get; set; }

        public string CreateDate { get; set; }

        public int EntityId { get; set; }

        public double Amount { get; set; }

        public PaymentStateEnum State { get; set; }

        public PaymentTypeEnum Type { get; set; }

        public PaymentPayTypeEnum PayType { get; set; }

        public double TotalAmount { get; set; }

        public string Description { get; set; }

        public Dictionary<string, object> Data { get; set; }
    }
}
