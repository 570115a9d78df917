/*
 * Maps dictionary constants from the REST layer into client DTOs. Each dictionary's items go
 * through the single-constant mapper.
 */
using System;
using System.Linq;
using Galralio.Core.Enums;
using Galralio.Core.Models.Dto.Client;
using Galralio.Core.Models.RestResponses.ConstantsModels;

namespace Galralio.Core.Mappers
{
    public static class ClientMapper
    {
        public static DictionaryConstantsModelDto Map(this DictConstantsModel model)
        {
            // The TryParse result is ignored. A key that is missing, null or matches no enum name
            // (case-sensitive) leaves key at the enum's default value, 0.
            Enum.TryParse(model.Key, out DictionaryTypeEnum key);
            
            return new DictionaryConstantsModelDto
            {
                Data = model.Data.Select(item => Map(item)).ToArray(),
                Description = model.Description,
                Key = key
            };
        }

        public static ConstantModelDto Map(this ConstantModel model)
        {
            return new ConstantModelDto
            {
                Id = model.Id,
                ImageUrl = model.ImageUrl,
                MarkId = model.MarkId,
                ModelId = model.ModelId,
                Name = model.Name,
                SortIndex = model.SortIndex,
                Code = model.Code,
                AlternativeNames = model.AlternativeNames,
                ExternSource = model.ExternSource ?? 0
            };
        }
    }
}
