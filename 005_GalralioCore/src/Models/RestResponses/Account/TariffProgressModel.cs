using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Account
{
    /// <summary>
    /// Tariff progress given as a percentage, with its display color.
    /// </summary>
    public class TariffProgressModel
    {
        public int Percent { get; set; }

        public ColorTypeEnum Color { get; set; }
    }
}
