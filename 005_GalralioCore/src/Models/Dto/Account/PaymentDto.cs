/*
 * The payment DTO built by AccountMapper from PaymentData. Amounts are doubles, the state and
 * types are enums, and Data is an optional map of free-form values.
 */
using Galralio.Core.Enums;
using System;
using System.Collections.Generic;

namespace Galralio.Core.Models.Dto.Account
{
    public class PaymentDto
    {
        public int Id { get; set; }
        public DateTime? CreateDate { get; set; }
        public int EntityId { get; set; }
        public double Amount { get; set; }
        public PaymentStateEnum State { get; set; }
        public PaymentTypeEnum Type { get; set; }
        public PaymentPayTypeEnum PayType { get; set; }
        public double TotalAmount { get; set; }
        public string? Description { get; set; }
        public Dictionary<string, object>? Data { get; set; }
    }
}
