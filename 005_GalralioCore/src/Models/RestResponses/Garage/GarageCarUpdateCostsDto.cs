/*
 * Updates a car's costs in bulk: four named nullable cost fields plus a name-keyed dictionary for
 * other costs, whose nullable values allow an entry without an amount.
 */
using System.Collections.Generic;

using Galralio.Core.Resources;

namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarUpdateCostsDto
    {
        /// <summary>
        /// Id of the car these costs belong to.
        /// </summary>
        public int Id { get; set; }
        #region Затраты
        /// <summary>
        /// Мойка
        /// </summary>
        public int? WashCost { get; set; }

        /// <summary>
        /// Техремонт
        /// </summary>
        public int? TechnicalRepairCost { get; set; }

        /// <summary>
        /// Кузов
        /// </summary>
        public int? BodyRepairCost { get; set; }

        /// <summary>
        /// Реклама
        /// </summary>
        public int? AdvertisingCost { get; set; }

        /// <summary>
        /// Прочее
        /// </summary>
        public Dictionary<string, int?> AdditionalCosts { get; set; }
        #endregion
    }
}
