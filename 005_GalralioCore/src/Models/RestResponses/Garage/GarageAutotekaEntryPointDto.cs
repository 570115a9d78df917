/*
 * Tells whether to show a garage banner and carries two story ids.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageAutotekaEntryPointDto
    {
        public bool ShowGarageAutotekaBanner { get; set; }
        public int GarageUsageStoryId { get; set; }
        public int GarageServiceLocationStoryId { get; set; }
    }
}
