/*
 * One recorded car cost with a date and offset, amount, optional category id, label and hint.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarCostResponseDto
    {
        public int Id { get; set; }
        public DateTimeOffset Date { get; set; }
        public int Amount { get; set; }
        public int? CategoryId { get; set; }
        public string Label { get; set; }
        public string Hint { get; set; }
    }
}
