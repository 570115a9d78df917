/*
 * Maps a file model to its DTO, tolerating a null model by producing Id 0, an empty name and
 * LinkId 0.
 */
using Galralio.Core.Models.Dto.FileBinary;
using Galralio.Core.Models.RestResponses.FileBinary;

namespace Galralio.Core.Mappers
{
    public static class FileBinaryMapper
    {
        public static FileBinaryDto Map(this FileBinaryModel model)
        {
            return new FileBinaryDto
            {
                Id = model?.Id ?? 0,
                Name = model?.FileName ?? string.Empty,
                LinkId = model?.LinkId ?? 0,
            };
        }
    }
}
