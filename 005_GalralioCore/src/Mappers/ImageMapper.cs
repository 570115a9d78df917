/*
 * Wraps an image binary model in an ImageItemDto, passing code, tag and thumbnail to its
 * constructor in that order.
 */
using Galralio.Core.Models.Dto.Common;
using Galralio.Core.Models.RestResponses.ImageBinary;

namespace Galralio.Core.Mappers
{
    public static class ImageMapper
    {
        public static ImageItemDto MapToImageItem(this ImageBinaryModel model)
        {
            return new ImageItemDto(model.Code, model.Tag, model.Thumbnail);
        }
    }
}
