/*
 * Returns favourite cars as CarModel items with a total count, plus message text and a button
 * label and link.
 */
namespace Galralio.Core.Models.RestResponses.Favorite;

public class GetFavoritesResponse
{
    public string MessageTitle { get; set; }
    public string MessageBody { get; set; }
    public string ButtonText { get; set; }
    public string ButtonLink { get; set; }
    public int TotalCount { get; set; }
    public CarModel[] Items { get; set; }
}
