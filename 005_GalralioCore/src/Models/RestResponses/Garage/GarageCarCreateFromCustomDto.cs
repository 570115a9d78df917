/*
 * Collects hand-entered car details for a new garage car; every field is nullable, so any subset
 * may be sent, and Volume is a double here.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarCreateFromCustomDto
    {
        public int? ModelId { get; set; }
        public int? Year { get; set; }
        public int? Transmission { get; set; }
        public double? Volume { get; set; }
        public int? MarkId { get; set; }
        public int? GenerationId { get; set; }
        public int? Engine { get; set; }
        public int? Power { get; set; }
        public int? BodyType { get; set; }
        public int? Mileage { get; set; }
    }
}
