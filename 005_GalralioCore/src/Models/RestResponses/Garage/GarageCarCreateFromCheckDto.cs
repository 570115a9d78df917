/*
 * Creates a garage car from a check, given only the check's id.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarCreateFromCheckDto
    {
        public int CheckId { get; set; }
    }
}
