/*
 * A tariff group whose setter keeps only new tariffs and derives the group type from them.
 */
using System.Linq;
using Galralio.Core.Enums;
using Galralio.Core.Extensions;

namespace Galralio.Core.Models.RestResponses.Account
{
    public class NewTariffsGroupModel
    {
        private NewTariffModel[] _tariffs;

        public NewTariffModel[] Tariffs
        {
            get => _tariffs;
            set
            {
                // Assigning null stores null; otherwise only entries whose Type passes IsNewTariff
                // are kept, in a new array.
                _tariffs = value?.Where(a => a.Type.IsNewTariff()).ToArray();
                // Group comes from the first kept tariff, so it is null when none are kept.
                Group = _tariffs?.FirstOrDefault()?.Type.GetTariffGroup();
            }
        }

        public int? MinPriceForMonth { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public TariffGroupTypeEnum? Group { get; private set; }
    }
}
