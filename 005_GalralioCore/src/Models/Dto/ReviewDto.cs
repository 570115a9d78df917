/*
 * Carries a review's rating, optional user, comment and operation. UserId starts at 0 rather than
 * null, and Comment starts as an empty string.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto
{
    public class ReviewDto
    {
        public int Id { get; set; }

        public int Rate { get; set; }

        public int? UserId { get; set; } = 0;

        public string Comment { get; set; } = string.Empty;

        public string? Operation { get; set; }
    }
}
