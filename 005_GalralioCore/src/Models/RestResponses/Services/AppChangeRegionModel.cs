/*
 * Region-change offer with a title, a description and an optional price.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Models.RestResponses.Services
{
    public class AppChangeRegionModel
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public int? Price { get; set; }
    }
}
