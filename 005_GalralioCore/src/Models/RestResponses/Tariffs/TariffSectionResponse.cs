/*
 * One tariff section with a title, a subtitle, an enabled flag and a list of item lines.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Tariffs
{
    public class TariffSectionResponse
    {
        public string Title { get; set; }

        public string SubTitle { get; set; }

        public bool Enabled { get; set; }

        public string[] Items { get; set; }
    }
}
