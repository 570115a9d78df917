/*
 * Converts VIN lookup results into a DTO with no nullable numbers or names. Missing ids and
 * numeric values become 0, and missing mark, model and generation names become empty strings.
 */
using Galralio.Core.Models.Dto.Posting;
using Galralio.Core.Models.RestResponses.Posting;

namespace Galralio.Core.Mappers
{
    public static class PostingMapper
    {
        public static VinInfoDto Map(this VinInfoModel model)
        {
            return new VinInfoDto
            {
                Id = model.Id,
                Name = model.Name,
                MarkId = model.MarkId ?? 0,
                MarkName = model.MarkName ?? string.Empty,
                ModelId = model.ModelId ?? 0,
                ModelName = model.ModelName ?? string.Empty,
                GenerationId = model.GenerationId ?? 0,
                GenerationName = model.GenerationName ?? string.Empty,
                TurboMarkId = model.TurboMarkId ?? 0,
                TurboModelId = model.TurboModelId ?? 0,
                TurboGenerationId = model.TurboGenerationId ?? 0,
                Volume = model.Volume ?? 0,
                VolumeCm = model.VolumeCm ?? 0,
                Power = model.Power ?? 0,
                Year = model.Year ?? 0,
                Mileage = model.Mileage ?? 0,
                BodyType = model.BodyType,
                Transmission = model.Transmission,
                Engine = model.Engine,
                WheelPosition = model.WheelPosition,
                Color = model.Color
            };
        }
    }
}
