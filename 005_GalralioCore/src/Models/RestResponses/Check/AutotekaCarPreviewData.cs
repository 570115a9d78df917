/*
 * Holds a car preview's brand, model, year and preview link, plus a nullable pro-seller flag.
 */
namespace Galralio.Core.Models.RestResponses.Check;

public sealed class AutotekaCarPreviewData
{
    public string Brand { get; set; }
    public string Model { get; set; }
    public bool? SellByProSeller { get; set; }
    public int Year { get; set; }
    public string PreviewUrl { get; set; }
}
