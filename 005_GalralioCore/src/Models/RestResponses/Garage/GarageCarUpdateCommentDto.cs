/*
 * Sets the comment on the garage car with the given id.
 */
namespace Galralio.Core.Models.RestResponses.Garage
{
    public sealed class GarageCarUpdateCommentDto
    {
        public int Id { get; set; }
        public string Comment { get; set; }
    }
}
