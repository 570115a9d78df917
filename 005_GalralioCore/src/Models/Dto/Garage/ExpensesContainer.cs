/*
 * Holds garage expenses as a map from name to optional amount, plus per-category cost entries.
 */
using System.Collections.Generic;
using Galralio.Core.Models.RestResponses.Garage;

namespace Galralio.Core.Models.Dto.Garage
{
    public class ExpensesContainer
    {
        public Dictionary<string, int?> AdditionalCosts { get; set; }

        /// <summary>
        /// Starts as an empty array, while AdditionalCosts has no initializer and stays null until
        /// set.
        /// </summary>
        public GarageCarCategoryResponseDto[] AllCosts { get; set; } = new GarageCarCategoryResponseDto[0];
    }
}
