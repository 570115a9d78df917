/*
 * Package for sale with a count, full and discounted price, price per unit, discount percent,
 * duration text, name and description. All of its numbers are nullable.
 */
using System;

namespace Galralio.Core.Models.RestResponses.Services
{
    public class PackageModel
    {
        public int? Id { get; set; }

        public int? Type { get; set; }

        public int? Count { get; set; }

        public int? Price { get; set; }

        public int? DiscountPrice { get; set; }

        public string Duration { get; set; }

        public int? OnePrice { get; set; }

        public int? DiscountPercent { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
